/*
 * Wraps a SpriteAnimation prefab as a GUI element: Init records a parent and callback, sets the
 * Camera2D screen size and requests the prefab, and Assetload then attaches it, adds SpriteClip to
 * it, converts the element's Rect into world position and scale, and fires the callback once.
 * SpriteClip must be set before Init so that Assetload can register it and list its name in
 * animationsNames, which Start(int) indexes. Draw watches GUI mouse events and hands down or up
 * handlers to the renderer's clickEvent, cancelling the click when the pointer moves too far.
 * Delete frees the clip's cached audio and sprites before destroying the animation and its object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace IxtaFen
{
    /// <summary>
    /// 效果動畫-GUI版本
    /// Used with SpriteAnimation
    /// </summary>
    [ElementAttribute()]
    public class AnimationsGUI : ElementBase
    {
        private string elementName = "AnimationsGUI";

        /// <summary>
        /// 當前影格的renderer
        /// </summary>
        private SpriteRenderer _spriteRenderer;

        private SpriteAnimation _spriteAnimation;

        private SpriteAnimationClip _spriteClip;

        private Camera2D _camera2D;

        /// <summary>
        /// Filled in Assetload; holds at most one entry, the SpriteClip name, and is empty when no
        /// clip was set.
        /// </summary>
        public string[] animationsNames;

        private GameObject _myParticleMTptObj;

        private GameObject _spriteAnimationObj;

        /// <summary>
        /// Last index passed to Start(int), stored even when that index is out of range.
        /// </summary>
        private int _playWithClipIdx = 0;

        public ClickEventDelegate clickEventDown;
        public ClickEventDelegate clickEventUp;
        /// <summary>
        /// Set when a press is taken up by EventClick or Draw, cleared when the pointer drags or
        /// releases beyond the move limits in Draw.
        /// </summary>
        private bool clickEventIsActive = false;

        private bool _hiLight = false;

        public Transform _parent;

        /// <summary>
        /// Callback from Init, called once at the end of Assetload and then dropped.
        /// </summary>
        private System.EventHandler inited;

        Vector3 tempNowPosition = new Vector3();

        /// <summary>
        /// GUI position of the last mouse down, used to measure drag distance.
        /// </summary>
        private Vector2 _mousePosition = new Vector2(0, 0);

        public AnimationsGUI()
            : base()
        {
            ConstructorCommnon();
        }

        public AnimationsGUI(Canvas parentCanvas)
            : base()
        {
            ParentCanvas = parentCanvas;
            ConstructorCommnon();
        }

        public AnimationsGUI(AnimationsGUI original)
            : base(original)
        {
            ConstructorCommnon();
        }

        /// <summary>
        /// AnimationsGUI instance name
        /// </summary>
        override public string ElementName
        {
            get
            {
                return elementName;
            }

            set
            {
                elementName = value;
            }

        }

        /// <summary>
        /// Element Type
        /// </summary>
        override public string ElementType
        {
            get
            {
                return "AnimationsGUI";
            }
        }


        /// <summary>
        /// 啟動時帶入 SpriteRenderer
        /// </summary>
        public SpriteRenderer SpriteRenderer
        {
            get { return _spriteRenderer; }
            set { _spriteRenderer = value; }
        }
        
        /// <summary>
        /// 啟動時帶入 SpriteAnimation
        /// </summary>
        public SpriteAnimation SpriteAnimation
        {
            get { return _spriteAnimation; }
            set 
            { 
                _spriteAnimation = value;
                // Setting the animation also replaces the renderer with the one on the same
                // object.
                _spriteRenderer = _spriteAnimation.GetComponent<SpriteRenderer>();
            }
        }

        public SpriteAnimationClip SpriteClip
        {
            get { return _spriteClip; }
            set
            {
                _spriteClip = value;
            }
        }

        public bool Visible
        {
            get
            {
                // The getter falls back to the animation's renderer when none was set.
                if (_spriteRenderer == null)
                {
                     _spriteRenderer = _spriteAnimation.GetComponent<SpriteRenderer>();
                }
                return _spriteRenderer.visible;
            }
            set
            {
                if(_spriteRenderer == null)
                {
                    // With neither renderer nor animation available, setting visibility does
                    // nothing.
                    if (_spriteAnimation != null)
                    {
                        _spriteRenderer = _spriteAnimation.GetComponent<SpriteRenderer>();
                        _spriteRenderer.visible = value;
                    }
                }
                else
                {
                    _spriteRenderer.visible = value;
                }
            }
        }

        public bool HiLight
        {
            get { return _hiLight; }
            set
            {
                _hiLight = value;
                if (_spriteRenderer != null)
                {
                    // Yellow marks the highlighted state and white the normal one; the same colors
                    // show a held press in EventClick and Draw.
                    _spriteRenderer.color = (value) ? Color.yellow : Color.white;
                }
            }
        }

        private void ConstructorCommnon()
        {
            // Every constructor turns HandleClick off; mouse input is read directly in Draw
            // instead.
            HandleClick = false;
        }

        public void SetPosition(Vector3 v)
        {
            _spriteAnimation.transform.position = v;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(System.EventHandler callback)
        {
            Init(null, callback);
        }

        public void Init(Transform parent, System.EventHandler callback_inited)
        {
            this.inited = callback_inited;

         
            _parent = parent;
             // Needs a main camera; SetScreenSize gets true when no parent is given.
             _camera2D =  Camera.main.GetComponent<Camera2D>();

             if (_camera2D != null)
             {
                 _camera2D.SetScreenSize(parent == null);
             }

                LoadRequest assign = new LoadRequest(Assetload, null);
                // The rest of setup runs in Assetload, the request's callback, so inited fires
                // only after the prefab arrives.
                ResourceLoader.Load(ResourceLocator.GetAnimationPrefabPath(), assign, false, false);
        }


        private void Assetload(Object assigned, LoadRequest request)
        {
            // Any object from an earlier load is destroyed before the new one takes its place.
            Object.DestroyImmediate(_spriteAnimationObj);
            _spriteAnimationObj = (GameObject)assigned;

            if (_parent != null)
            {
                _spriteAnimationObj.transform.parent = _parent;
            }
            if (_spriteAnimationObj == null)
            {
                throw new GuiException("ERROR : AnimationGUI:  _spriteAnimationObj == null");
            }

            _spriteAnimation = _spriteAnimationObj.GetComponent<SpriteAnimation>();

            if (_spriteRenderer == null)
            {
                _spriteRenderer = _spriteAnimation.GetComponent<SpriteRenderer>();
            }

            //--------layer
            _spriteAnimationObj.tag = "AnimClip";

            // The tag set just above lets later loads count existing animation objects when
            // picking depth and layer.
            List<string> animNameList = new List<string>();
            if (_spriteClip != null)
            {
                _spriteAnimation.AddClip(_spriteClip);
            }
            if (_spriteClip != null)
            {
                animNameList.Add(_spriteClip.name);
            }
            animationsNames = animNameList.ToArray();

            //------position
            Vector2 position;
            position = new Vector2();
            // Rect is read as percent of an 800 by 480 base screen: a rect at x 40 width 20 has
            // center 50, giving 400, and after subtracting the origin (400, 240) the center sits
            // at 0; y 40 height 20 likewise gives 240 and then 0.
            position.x = (this.Rect.x + this.Rect.width / 2) * 800f / 100f;
            position.y = (this.Rect.y + this.Rect.height / 2) * 480f / 100f;
            Vector2 correct = new Vector2(400, 240);//原点
            position -= correct;
            this.ParentRect = World.BaseWindowRect;

            if (_parent == null)
            {
                int max = 0;
                GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("AnimClip");
                if (gameObjs != null)
                {
                    // Depth grows with the number of tagged objects: with two found, max is 3,
                    // depth 3 and layer 10.
                    max = gameObjs.Length + 1;
                    _spriteRenderer.depth = max;
                    _spriteRenderer.gameObject.layer = 7 + max;
                    _spriteAnimation.gameObject.layer = 7 + max;
                }

                 float clipW = (_spriteClip != null) ? _spriteClip.size.x : 0f;
                 float clipH = (_spriteClip != null) ? _spriteClip.size.y : 0f;
                 // The clip is offset by half its size so its center lands on the rect center; y
                 // is negated because world y grows upward while GUI y grows downward.
                 _spriteAnimation.transform.position = new Vector3((-clipW * 0.5f + position.x) * World.ScaleCoeff.x,
                     (-(clipH) * 0.5f - position.y) * World.ScaleCoeff.y, 0);
                 _spriteAnimation.transform.localScale = new Vector3(World.ScaleCoeff.x, World.ScaleCoeff.y, 1);

                 Vector3 shift = _spriteAnimation.transform.position;
                 // On the side reported by GetSideBox, the scale along that axis is multiplied by
                 // the layout scale and that axis of the position is recomputed with the new
                 // scale.
                 if (World.GetSideBox() == DimensionKind.width)
                 {
                     Vector3 newScale = _spriteAnimation.transform.localScale;
                     newScale.x *= World.GetLayoutScale();
                     _spriteAnimation.transform.localScale = newScale;
                     shift.x = (-clipW * 0.5f + position.x) * newScale.x;
                 }
                 else if (World.GetSideBox() == DimensionKind.height)
                 {
                     Vector3 newScale = _spriteAnimation.transform.localScale;
                     newScale.y *= World.GetLayoutScale();
                     _spriteAnimation.transform.localScale = newScale;
                     shift.y = (-(clipH) * 0.5f - position.y) * newScale.y;
                 }

                 _spriteAnimation.transform.position = shift;
            }
            else
            {
                // Under a parent only the scale is set, uniformly by the layout scale; position is
                // left as the prefab and parent give it.
                _spriteAnimation.transform.localScale = new Vector3(World.GetLayoutScale(), World.GetLayoutScale(), 1);
            }

            if (inited != null)
            {
                inited(null, null);
            }
            // Cleared so a later load does not call the same callback again.
            inited = null;
            
        }


        

        /// <summary>
        /// Play Animations
        /// </summary>
        public void Start(int _clipIndex)
        {
            _playWithClipIdx = _clipIndex;
            // With an out-of-range index or no animation, nothing happens apart from storing the
            // index.
            if ( _spriteAnimation != null && animationsNames != null && animationsNames.Length > _clipIndex)
            {
                _spriteAnimation.StopAll();
                _spriteAnimation.Play(animationsNames[_clipIndex]);
                SpriteAnimationState animationState = _spriteAnimation[animationsNames[_clipIndex]];
         
                // Speed is reset to 1 on every start.
                animationState.speed = 1.0f;

            }
            
        }

        public void Start(string _clipName)
        {
            // Only a different clip that is playing is stopped; the same name is played without
            // StopAll.
            if (_spriteAnimation.isPlaying && _spriteAnimation.clip.name != _clipName)
            {
                _spriteAnimation.StopAll();
            }
            _spriteAnimation.Play(_clipName);
            SpriteAnimationState animationState = _spriteAnimation[_clipName];

            // Speed is reset, and when the object is mirrored (negative x scale) the clip is
            // marked inverted.
            animationState.speed = 1.0f;
             //Rotate
            if (_spriteAnimation.transform.localScale.x < 0)
                animationState._clip.invert = true;

        }

        /// <summary>
        /// Stop Animations
        /// </summary>
        public void Stop()
        {
            // Errors while stopping are reported through GuiException and, when debug logging is
            // on, the Unity console, rather than thrown.
            try
            {
                if (_spriteAnimation != null)
                {
                    if (_spriteAnimation.isPlaying)
                    {
                        _spriteAnimation.StopAll();
                    }
                }
                else
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                GuiException.SentFormattedMSG("ERROR : " + ex.Message, ex.StackTrace);
                if (World.UseDebugLog)
                {
                    Debug.LogError("ERROR : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Mirror the animation horizontally
        /// </summary>
        public void Rotate()
        {
            if (_spriteAnimation == null)
            {
                _spriteAnimation = _spriteAnimationObj.GetComponent<SpriteAnimation>();
            }

            Vector3 rotation = _spriteAnimation.transform.localScale;
            // Flipping the sign of the x scale mirrors the sprite; Start(string) reads this sign
            // to invert the clip.
            rotation.x *= -1;
            _spriteAnimation.transform.localScale = rotation;

            // The x position is negated in both branches, mirroring it across world x 0: 120
            // becomes -120.
            Vector3 shift = _spriteAnimation.transform.position;
            
            if(rotation.x > 0 )
            {
                shift.x *= -1;
            }
            else
            {
                shift.x *= -1;
            }

            _spriteAnimation.transform.position = shift;
        }

        /// <summary>
        /// Delete all objects
        /// </summary>
        public override void Delete()
        {
            // Cached audio clips and sprites are destroyed and the caches emptied before the clip
            // asset itself is destroyed.
            if (_spriteClip != null)
            {
                foreach (KeyValuePair<string, AudioClip> audio in _spriteClip.AudioCache)
                {
                    Object.DestroyImmediate(audio.Value);
                }
                _spriteClip.AudioCache.Clear();

                foreach (KeyValuePair<string, Sprite> sprite in _spriteClip.SpriteCache)
                {
                    sprite.Value.Release();
                    Object.DestroyImmediate(sprite.Value);
                }
                _spriteClip.SpriteCache.Clear();

                Object.DestroyImmediate(_spriteClip);
            }

            // Destroy takes effect at the end of the frame, unlike the immediate destruction
            // above.
            Object.Destroy(_spriteAnimation);
            Object.Destroy(_spriteAnimationObj);
        }

        public void EventClick(object sender, ElementEventArgs e)
        {
            if (World.UseDebugLog)
            {
                Debug.LogWarning("CLICK = " + this.ElementName);
            }

            // With only a down handler, it runs at once and is detached from the renderer; Draw
            // attaches EventClick again on the next mouse down.
            if (clickEventDown != null && clickEventUp == null)
            {
                clickEventDown(null, null);
                _spriteRenderer.clickEvent = null;//一次触发
            }

            // With only an up handler, the press is just shown by tinting the sprite yellow; the
            // handler is passed on after release in Draw.
            if (clickEventDown == null && clickEventUp != null)
            {
                if (_spriteRenderer != null)
                {
                    _spriteRenderer.color = Color.yellow;
                }
            }
            clickEventIsActive = true;
        }

        public override void Draw()
        {
            // Elements without handlers skip all mouse tracking.
            if (clickEventDown == null && clickEventUp == null)
                return;

            if (clickEventDown != null || clickEventUp != null)
            {
                if (Event.current.type == EventType.MouseDown)
                {
                    if (_spriteRenderer != null)
                    {
                        _mousePosition = Event.current.mousePosition;
                        // Converts GUI coordinates (origin top left, y down) into world units
                        // around the camera: on an 800 by 480 screen with the camera at 0, a click
                        // at (500, 140) gives (100, 100).
                        Vector2 newPos = new Vector2(
                            (Event.current.mousePosition.x - Screen.width * 0.5f) + Camera.main.transform.position.x,
                            (Screen.height * 0.5f - Event.current.mousePosition.y) + Camera.main.transform.position.y
                            );
                        _spriteRenderer._mousePosition = newPos;
                        // EventClick is handed to the renderer as its click handler for this
                        // press.
                        _spriteRenderer.clickEvent = EventClick;
                        clickEventIsActive = true;
                    }
                }
            }

            if (clickEventIsActive && Event.current.type == EventType.MouseDrag)
            {
                // Dragging more than 30 GUI pixels from the press point cancels the click and
                // clears the tint.
                if (((_mousePosition - Event.current.mousePosition).magnitude > 30)
                    && _spriteRenderer != null)
                {
                    _spriteRenderer.color = Color.white;
                    _spriteRenderer.clickEvent = null;
                    clickEventIsActive = false;
                }
            }

            if (Event.current.type == EventType.MouseUp)
            {

                if (_spriteRenderer != null)
                {
                    _spriteRenderer.color = Color.white;
                }
                // On release, a move of more than 20 pixels also cancels, a tighter limit than
                // during drag.
                if (((_mousePosition - Event.current.mousePosition).magnitude > 20)
                    && _spriteRenderer != null)
                {
                    _spriteRenderer.clickEvent = null;
                    clickEventIsActive = false;
                }


                // A still-active press with an up handler gives the renderer that handler and the
                // release point, in the same world coordinates as on mouse down.
                if (clickEventIsActive && clickEventUp != null)
                {
                    _spriteRenderer.clickEvent = clickEventUp;
                    Vector2 newPos = new Vector2(
                        (Event.current.mousePosition.x - Screen.width * 0.5f) + Camera.main.transform.position.x,
                        (Screen.height * 0.5f - Event.current.mousePosition.y) + Camera.main.transform.position.y
                        );
                    _spriteRenderer._mousePosition = newPos;
                }
                clickEventIsActive = false;
            }

        }
    
        //for Editor
        public override ElementBase GetNewInstance()
        {
            // Returns a fresh element with default state, not a copy.
            return new AnimationsGUI();
        }

        public override ElementBase Copy()
        {
            // The copy constructor passes original only to the base; this class's own fields such
            // as SpriteClip and the handlers start unset.
            return new AnimationsGUI(this);
        }
    }
}
