/*
 * Animates one vertical reel of four image slots that scroll downward, filled with textures picked
 * at random until a stop is requested. InitTextures loads the images, Init lays out the four slot
 * rects and picks starting textures, and SetDeltaScroll then shifts the slots. Whenever the top
 * slot passes below the element's top edge, SetDeltaScroll pushes a new slot on top and drops the
 * bottom one. After Stop, a countdown of pushed slots ends by feeding in the requested texture.
 * When a texture with that name reaches the third slot, the reel snaps back to its layout and
 * calls the stop delegate. Update forwards to _PushNewState only after Init.
 */
namespace IxtaFen
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public partial class ScrollSpinElement : ElementBase
    {
        private string _lastName;
        private Vector2 _imageSize;
        private Dictionary<int, Texture2D> _texture_dictionary;
        public float Speed;
        private List<Rect> _rect_list;
        private List<Texture2D> _texture_list;
        private bool _playing;
        private bool _stop;
        /// <summary>
        /// Zero-based key into the texture dictionary. Stop stores its one-based index minus one,
        /// so Stop(3, ...) targets key 2.
        /// </summary>
        private int _destination_index;
        /// <summary>
        /// Set when the skip countdown reaches zero. GetTexture then returns the destination
        /// texture once and clears the flag.
        /// </summary>
        private bool _getState;
        /// <summary>
        /// Name of the destination texture that ends the spin. It is set when the countdown
        /// finishes, and Play clears it.
        /// </summary>
        private string _lastTexture;
        /// <summary>
        /// Number of slot pushes after Stop before the destination texture is queued.
        /// </summary>
        private int _count_skip;
        private ClickEventDelegate Handler;
        /// <summary>
        /// Set by Init. Until then, Draw paints no slots and Update does nothing.
        /// </summary>
        private bool _initializes;
        public ScrollSpinElement leftSpin;
        private int _items_count;
        private Vector2 _old_delta;

        /// <summary>
        /// Starts stopped, so IsStoped is true, with click handling off and a speed of 15.
        /// </summary>
        public ScrollSpinElement()
        {
            this._lastName = "ScrollGroupSpin";
            this._imageSize = Vector2.zero;
            this._texture_dictionary = new Dictionary<int, Texture2D>();
            this.Speed = 15f;
            this._rect_list = new List<Rect>();
            this._texture_list = new List<Texture2D>();
            this._stop = true;
            this._lastTexture = string.Empty;
            base.HandleClick = false;
        }

        public ScrollSpinElement(Canvas parentCanvas)
        {
            this._lastName = "ScrollGroupSpin";
            this._imageSize = Vector2.zero;
            this._texture_dictionary = new Dictionary<int, Texture2D>();
            this.Speed = 15f;
            this._rect_list = new List<Rect>();
            this._texture_list = new List<Texture2D>();
            this._stop = true;
            this._lastTexture = string.Empty;
            base.HandleClick = false;
            this.ParentCanvas = parentCanvas;
        }

        /// <summary>
        /// Takes only the parent canvas from the original, not its textures or layout, so
        /// InitTextures and Init must run again on the copy.
        /// </summary>
        public ScrollSpinElement(ScrollSpinElement original) : base(original)
        {
            this._lastName = "ScrollGroupSpin";
            this._imageSize = Vector2.zero;
            this._texture_dictionary = new Dictionary<int, Texture2D>();
            this.Speed = 15f;
            this._rect_list = new List<Rect>();
            this._texture_list = new List<Texture2D>();
            this._stop = true;
            this._lastTexture = string.Empty;
            base.HandleClick = false;
            this.ParentCanvas = original.ParentCanvas;
        }

        public bool IsStoped
        {
            get
            {
                return this._stop;
            }
        }

        public override string ElementName
        {
            get
            {
                return this._lastName;
            }
            set
            {
                this._lastName = value;
            }
        }

        public override string ElementType
        {
            get
            {
                return "ScrollGroupSpin";
            }
        }

        /// <summary>
        /// Keys are list positions 0 to Count-1, and each position is also passed to
        /// OnTextureLoadCallback as request data. Each entry holds what Load returns at once.
        /// Duplicate names still get separate keys, and the dictionary is replaced, not merged.
        /// </summary>
        public void InitTextures(List<string> lst, Vector2 imageSize)
        {
            this._imageSize = imageSize;
            this._items_count = lst.Count;
            int num = 0;
            this._texture_dictionary = new Dictionary<int, Texture2D>();
            foreach (string str in lst)
            {
                this._texture_dictionary.Add(num, null);
                LoadRequest in_data = new LoadRequest(new LoadCallback(this.OnTextureLoadCallback), num);
                this._texture_dictionary[num] = (Texture2D) ResourceLoader.Load(str, in_data);
                num++;
            }
        }

        /// <summary>
        /// Lays out four slots one image height apart, with the first fully above the element's top
        /// edge. For example, with a top of 100 and a height of 50, the slots start at y 50, 100,
        /// 150 and 200.
        /// </summary>
        public void Init()
        {
            this._rect_list = new List<Rect>();
            Rect screenRect = base.ScreenRect;
            this._rect_list.Add(new Rect(screenRect.x, screenRect.y - this._imageSize.y, this._imageSize.x, this._imageSize.y));
            this._rect_list.Add(new Rect(screenRect.x, screenRect.y, this._imageSize.x, this._imageSize.y));
            this._rect_list.Add(new Rect(screenRect.x, screenRect.y + this._imageSize.y, this._imageSize.x, this._imageSize.y));
            this._rect_list.Add(new Rect(screenRect.x, screenRect.y + (this._imageSize.y * 2f), this._imageSize.x, this._imageSize.y));
            // Random.Range with integers excludes the upper bound, so keys 0 to 7 are drawn, and
            // the dictionary needs at least eight entries.
            this._texture_list.Add(this._texture_dictionary[UnityEngine.Random.Range(0, 8)]);
            this._texture_list.Add(this._texture_dictionary[UnityEngine.Random.Range(0, 8)]);
            this._texture_list.Add(this._texture_dictionary[UnityEngine.Random.Range(0, 8)]);
            this._texture_list.Add(this._texture_dictionary[UnityEngine.Random.Range(0, 8)]);
            this._initializes = true;
        }

        /// <summary>
        /// Clears the countdown and destination state so a new spin runs on random textures.
        /// IsStoped becomes false.
        /// </summary>
        public void Play()
        {
            this._count_skip = 0;
            this._lastTexture = string.Empty;
            this._playing = true;
            this._stop = false;
            this._getState = false;
        }

        /// <summary>
        /// Does not halt the reel. It switches SetDeltaScroll into countdown mode, and the reel
        /// keeps scrolling until skip_count more slots have been pushed. The index is one-based.
        /// </summary>
        public void Stop(int index, int skip_count, ClickEventDelegate stopDelegate)
        {
            this.Handler = stopDelegate;
            this._playing = false;
            this._count_skip = skip_count;
            this._destination_index = index - 1;
        }

        /// <summary>
        /// Moves all four slots by delta and recycles at most one slot per call. Once the top slot
        /// is below the element's top, a new slot is inserted one image height above it, and the
        /// bottom rect and texture are dropped, keeping four of each.
        /// </summary>
        public void SetDeltaScroll(float delta)
        {
            for (int i = 0; i < 4; i++)
            {
                Rect item = this._rect_list[i];
                item.y += delta;
                this._rect_list[i] = item;
            }
            if (this._rect_list[0].y > base.ScreenRect.y)
            {
                Rect rect2 = new Rect(base.ScreenRect.x, this._rect_list[0].y - this._imageSize.y, this._imageSize.x, this._imageSize.y);
                this._rect_list.Insert(0, rect2);
                this._rect_list.RemoveAt(4);
                this._texture_list.Insert(0, this.GetTexture());
                this._texture_list.RemoveAt(4);
                // The new texture is inserted before the countdown decrements, so the destination
                // appears one push after it is armed. For example, with skip_count 3, push 3
                // reaches zero and arms it, push 4 inserts it at slot 0, and push 6 brings it to
                // slot 2 and stops the reel. A random slot with the same name reaching slot 2
                // first also stops it.
                if (!this._playing)
                {
                    if (this._count_skip > 0)
                    {
                        this._count_skip--;
                        if (this._count_skip == 0)
                        {
                            this._lastTexture = this._texture_dictionary[this._destination_index].name;
                            this._getState = true;
                        }
                    }
                    if ((this._count_skip == 0) && (this._texture_list[2].name == this._lastTexture))
                    {
                        Rect screenRect = base.ScreenRect;
                        // Snapping all four rects back to the Init layout leaves the reel aligned,
                        // with the matched texture resting in the third slot.
                        this._rect_list[0] = new Rect(screenRect.x, screenRect.y - this._imageSize.y, this._imageSize.x, this._imageSize.y);
                        this._rect_list[1] = new Rect(screenRect.x, screenRect.y, this._imageSize.x, this._imageSize.y);
                        this._rect_list[2] = new Rect(screenRect.x, screenRect.y + this._imageSize.y, this._imageSize.x, this._imageSize.y);
                        this._rect_list[3] = new Rect(screenRect.x, screenRect.y + (this._imageSize.y * 2f), this._imageSize.x, this._imageSize.y);
                        this._stop = true;
                        // The stop sound and the delegate run only when Stop supplied a handler,
                        // and the delegate receives null for both arguments.
                        if (this.Handler != null)
                        {
                            World.PlayFx("stopreel_self");
                            this.Handler(null, null);
                        }
                    }
                }
            }
        }

        internal void Update()
        {
            // Runs the state push only after Init, because Init is what fills the slot lists.
            if (this._initializes)
            {
                this._PushNewState();
            }
        }

        private Texture2D GetTexture()
        {
            // Returns the destination texture once after the countdown arms it, and only when the
            // base IsPlaying is false. Otherwise it returns a random texture with key 0 to 7.
            if (this._getState && !this.IsPlaying)
            {
                this._getState = false;
                return this._texture_dictionary[this._destination_index];
            }
            return this._texture_dictionary[UnityEngine.Random.Range(0, 8)];
        }

        public override void Draw()
        {
            // Paints the four slots in list order, only on Repaint events and only after Init.
            if (Event.current.type == EventType.Repaint)
            {
                base.DrawPreproccess();
                if (this._initializes)
                {
                    Graphics.DrawTexture(this._rect_list[0], this._texture_list[0]);
                    Graphics.DrawTexture(this._rect_list[1], this._texture_list[1]);
                    Graphics.DrawTexture(this._rect_list[2], this._texture_list[2]);
                    Graphics.DrawTexture(this._rect_list[3], this._texture_list[3]);
                }
                base.DrawFinalize();
            }
        }

        /// <summary>
        /// The editor shows only the base frame, with no reel images.
        /// </summary>
        public override void EditorDraw()
        {
            base.DrawPreproccess();
            base.DrawFinalize();
        }

        public override ElementBase GetNewInstance()
        {
            return new ScrollSpinElement();
        }

        public override ElementBase Copy()
        {
            return new ScrollSpinElement(this);
        }

        public override void Delete()
        {
            // After this, GetTexture and Init fail on the missing keys until InitTextures runs
            // again.
            this._texture_dictionary.Clear();
        }
    }
}
