/*
 * Draws a tutorial hand texture, and optionally a shadow texture beneath it, for an element that
 * plays along a list of trail segments. Assigning DataList resets playback through ResetPosition,
 * which stops play, zeroes the position and sets the pair index to -1 before calling NextPair.
 * Start and Stop only toggle the playing flag. Each repaint that draws calls Move and then
 * CalculatePosition before rendering, so the drawn rects come from those two steps.
 */
namespace IxtaFen
{
    using System.Collections.Generic;
    using UnityEngine;

    [ElementAttribute]
    public partial class HandTutorialElement : ElementBase
    {
        /// <summary>
        /// Backs ElementName. Every constructor sets it to "HandTutorial", but the setter can
        /// replace it, unlike ElementType, which is fixed.
        /// </summary>
        private string _lastName;
        /// <summary>
        /// When true, Draw skips every repaint while not playing, so the hand vanishes once
        /// stopped. When false, a stopped hand keeps being drawn, and Move and CalculatePosition
        /// still run.
        /// </summary>
        public bool HideOnEnding = true;
        private ScaleMode _imageScaleMode;
        private bool _alphaBlend;
        private float _imageAspect;
        private Texture2D _textrue;
        private Texture2D _txt_shadow;
        private List<TrailSegment> _route_list;
        private Vector2 _curr_position;
        private int _curr_pair;
        private float _curr_time;
        private float _prev_time;
        /// <summary>
        /// Changed only by Start and Stop, and ResetPosition goes through Stop. Draw reads it
        /// together with HideOnEnding.
        /// </summary>
        private bool _playing;
        private Rect _target_rect;
        private Rect _shadow_rect;
        private bool _shadow_loaded;
        /// <summary>
        /// Exposed as ShowAttached. The shadow is drawn only when this is true and a shadow texture
        /// is set.
        /// </summary>
        private bool _attach_shadow = true;
        private ElementAlignment _align;
        private AnimationCurve _curve_center;
        private AnimationCurve _curve_left;
        private AnimationCurve _curve_right;
        private int _repeat_count = 1;
        private int _CurrentRepeat = 1;
        private bool _reverseX;

        /// <summary>
        /// Sets the default name, alpha blending and a single repeat, then calls CreateCurves. No
        /// texture or trail is assigned, so nothing is painted from a texture until one is set.
        /// </summary>
        public HandTutorialElement()
        {
            this._lastName = "HandTutorial";
            this._alphaBlend = true;
            this._target_rect = new Rect();
            this._shadow_rect = new Rect();
            this._attach_shadow = true;
            this.HideOnEnding = true;
            this._repeat_count = 1;
            this._CurrentRepeat = 1;
            this.CreateCurves();
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, plus the owning canvas, which is set
        /// before CreateCurves runs.
        /// </summary>
        public HandTutorialElement(Canvas parentCanvas)
        {
            this._lastName = "HandTutorial";
            this._alphaBlend = true;
            this._target_rect = new Rect();
            this._shadow_rect = new Rect();
            this._attach_shadow = true;
            this.HideOnEnding = true;
            this._repeat_count = 1;
            this._CurrentRepeat = 1;
            this.ParentCanvas = parentCanvas;
            this.CreateCurves();
        }

        /// <summary>
        /// After the base copy, takes the texture, scale mode, alpha blending and aspect from the
        /// original. The original's aspect overwrites whatever the Texture setter computed through
        /// CalculateAspect. The trail list, shadow, alignment, reverse flag and repeat count stay
        /// at their defaults.
        /// </summary>
        public HandTutorialElement(HandTutorialElement original) : base(original)
        {
            this._lastName = "HandTutorial";
            this._alphaBlend = true;
            this._target_rect = new Rect();
            this._shadow_rect = new Rect();
            this._attach_shadow = true;
            this.HideOnEnding = true;
            this._repeat_count = 1;
            this._CurrentRepeat = 1;
            this.Texture = original.Texture;
            this._imageScaleMode = original.ScaleMode;
            this._alphaBlend = original.AlphaBlend;
            this._imageAspect = original.ImageAspect;
            this.CreateCurves();
        }

        public bool ReverseTrailX 
        {
            set
            {
                this._reverseX = value;
            }
            get
            {
                return this._reverseX;
            }
        }

        public ElementAlignment Align 
        {
            set
            {
                this._align = value;
            }
            get
            {
                return this._align;
            }
        }

        public bool ShowAttached 
        {
            set
            {
                this._attach_shadow = value;
            }
            get
            {
                return this._attach_shadow;
            }
        }
        public int RepeatCount 
        {
            get
            {
                return this._repeat_count;
            }
            set
            {
                this._repeat_count = value;
                // The running counter follows the new count, so any progress through earlier
                // repeats is discarded.
                this._CurrentRepeat = this._repeat_count;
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
                return "HandTutorial";
            }
        }

        public List<TrailSegment> DataList
        {
            get
            {
                return this._route_list;
            }
            set
            {
                this._route_list = value;
                // A new trail stops playback and rewinds, so Start must be called again to play
                // it.
                this.ResetPosition();
            }
        }

        public override Texture2D Texture
        {
            get
            {
                return this._textrue;
            }
            set
            {
                this._textrue = value;
                // Recomputes the aspect for the new texture. A caller that wants a specific aspect
                // sets ImageAspect afterwards, as the copy constructor does.
                this.CalculateAspect();
            }
        }

        public ScaleMode ScaleMode 
        {
            get
            {
                return this._imageScaleMode;
            }
            set
            {
                this._imageScaleMode = value;
            }
        }

        public bool AlphaBlend
        {
            get
            {
                return this._alphaBlend;
            }
            set
            {
                this._alphaBlend = value;
            }
        }

        public float ImageAspect 
        {
            get
            {
                return this._imageAspect;
            }
            set
            {
                this._imageAspect = value;
            }
        }

        public void SetDefaultTexture()
        {
            LoadRequest inProcData = new LoadRequest(new LoadCallback(this.OnTextureLoadCallback), null);
            // The object returned by Load is cast and used at once as the hand texture, with
            // OnTextureLoadCallback also registered on the request.
            this.Texture = (Texture2D) ResourceLoader.Load("hand", inProcData, true);
            // Replaces any previously attached shadow with the world's empty texture.
            this._txt_shadow = World.GetEmptyTexture();
        }

        public void AttachTexture(string name)
        {
            LoadRequest inProcData = new LoadRequest(new LoadCallback(this.OnShadowTextureLoadCallback), null);
            // Load's return value is ignored, so the shadow texture is not assigned here, unlike
            // the hand texture in SetDefaultTexture.
            ResourceLoader.Load(name, inProcData, true);
        }

        public void ResetPosition()
        {
            // Stopping first means a reset never leaves the hand running from the rewound
            // position.
            this.Stop();
            this._curr_position = Vector2.zero;
            // Set to -1 immediately before NextPair, which is the step that selects the starting
            // pair.
            this._curr_pair = -1;
            this.NextPair();
        }

        public void Start()
        {
            this._playing = true;
        }

        public void Stop()
        {
            this._playing = false;
        }

        public Vector2 GetCurentPosition()
        {
            return this._curr_position;
        }

        public Rect GetCurentRect()
        {
            return this._target_rect;
        }

        /// <summary>
        /// Hidden elements still run the base pre- and post-draw steps but paint nothing.
        /// </summary>
        public override void Draw()
        {
            if (!this.IsVisible)
            {
                base.DrawPreproccess();
                base.DrawFinalize();
            }
            else
            {
                // Drawing only on Repaint means Move and CalculatePosition run once per repainted
                // frame, not also on layout and input events.
                if (Event.current.type != EventType.Repaint)
                {
                    return;
                }
                // Once stopped with HideOnEnding set, even the base pre- and post-draw steps are
                // skipped.
                if (!this._playing && HideOnEnding)
                {
                    return;
                }
                base.DrawPreproccess();
                this.Move();
                this.CalculatePosition();
                if (this._attach_shadow && (this._txt_shadow != null))
                {
                    // The shadow is drawn first, so the hand is painted over it. The 20 is the
                    // left border argument of Graphics.DrawTexture, and the other three borders
                    // are zero.
                    Graphics.DrawTexture(this._shadow_rect, this._txt_shadow, 20, 0, 0, 0);
                }
                if (this._textrue != null)
                {
                    GUI.DrawTexture(this._target_rect, this._textrue, this._imageScaleMode, this._alphaBlend, this._imageAspect);
                }
                base.DrawFinalize();
            }
        }

        /// <summary>
        /// The editor view turns off click handling and draws the hand at its current target rect.
        /// It does not move it, check playing state or draw the shadow.
        /// </summary>
        public override void EditorDraw()
        {
            base.HandleClick = false;
            base.DrawPreproccess(true, true);
            if (this._textrue != null)
            {
                GUI.DrawTexture(this._target_rect, this._textrue, this._imageScaleMode, this._alphaBlend, this._imageAspect);
            }
            base.DrawFinalize();
        }

        /// <summary>
        /// Returns a fresh default element, unlike Copy, which carries over the texture and image
        /// settings.
        /// </summary>
        public override ElementBase GetNewInstance()
        {
            return new HandTutorialElement();
        }

        public override ElementBase Copy()
        {
            return new HandTutorialElement(this);
        }
    }
}
