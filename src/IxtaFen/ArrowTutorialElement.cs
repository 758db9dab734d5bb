/*
 * Draws a texture that moves back and forth between two points, one step per repaint. Each Draw on
 * a repaint event calls CheckAnimation, which steps the Rect corner toward nextPosition by speed
 * and, on arrival, swaps position and nextPosition so the motion reverses. Setting ArrowType,
 * TargetRect or Texture calls SetArrowAnimationType again. EditorDraw shows the texture without
 * moving it.
 */
using UnityEngine;

namespace IxtaFen
{
    /// <summary>
    /// Tutorial arrow image that moves back and forth in GUI
    /// </summary>
    [ElementAttribute()]
    public partial class ArrowTutorialElement : ElementBase
    {
        private string elementName = "ArrowTutorial";
        private Texture2D _tex = null;
        private ScaleMode scaleMode = ScaleMode.StretchToFill;
        private bool alphaBlend = true;
        /// <summary>
        /// Aspect ratio passed to GUI.DrawTexture; 0 lets it use the texture's own ratio.
        /// </summary>
        private float _imageAspect = 0;

        private TutorialArrowKind arrowType;

        private Rect _targetRect;

        /// <summary>
        /// The two endpoints of the motion: position is the one last reached and nextPosition the
        /// current target.
        /// </summary>
        private Vector2 position;
        private Vector2 nextPosition;
        /// <summary>
        /// Distance moved per repaint, in GUI units.
        /// </summary>
        private float speed = 1;

        public ArrowTutorialElement() : base()
        {
            // Constructors replace the field default StretchToFill with ScaleToFit, which keeps
            // the texture's aspect.
            scaleMode = ScaleMode.ScaleToFit;
            ConstructorCommnon();
        }

        public ArrowTutorialElement(Canvas parentCanvas) : base()
        {
            ParentCanvas = parentCanvas;
            scaleMode = ScaleMode.ScaleToFit;
            ConstructorCommnon();
        }

        public ArrowTutorialElement(ArrowTutorialElement original) : base (original)
        {
            // Set through the property, so SetArrowAnimationType runs for the copy too.
            this.Texture = original.Texture;
            this.ScaleMode = original.ScaleMode;
            this.AlphaBlend = original.AlphaBlend;
            this.ImageAspect = original.ImageAspect;
            ConstructorCommnon();
        }

        /// <summary>
        /// Type of image Animation
        /// </summary>
        public TutorialArrowKind ArrowType
        {
            get { return arrowType; }
            set
            {
                arrowType = value;
                SetArrowAnimationType();
            }
        }

        /// <summary>
        /// Rectangle to move on during animation
        /// </summary>
        public Rect TargetRect
        {
            get { return _targetRect; }
            set
            {
                // Assigning an equal rect returns early so SetArrowAnimationType is not rerun.
                if (_targetRect == value) return;
                _targetRect = value;
                SetArrowAnimationType();
            }
        }

        /// <summary>
        /// ArrowTutorialElement instance name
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
                return "ArrowTutorial";
            }
        }

        /// <summary>
        /// Applying the image as a texture
        /// </summary>
        public override Texture2D Texture
        {
            get
            {
                return _tex;
            }
            set
            {
                _tex = value;
                SetArrowAnimationType();
            }
        }

        /// <summary>
        /// Scale Mode
        /// </summary>
        public ScaleMode ScaleMode
        {
            get { return scaleMode; }
            set { scaleMode = value; }
        }

        /// <summary>
        /// Alpha Blend
        /// </summary>
        public bool AlphaBlend
        {
            get { return alphaBlend; }
            set { alphaBlend = value; }
        }

        /// <summary>
        /// Image aspect
        /// </summary>
        public float ImageAspect
        {
            get { return _imageAspect; }
            set { _imageAspect = value; }
        }

        private void CheckAnimation()
        {
            Vector2 shift = new Vector2(Rect.x, Rect.y);
            // MoveTowards never overshoots: from (0,0) toward (0,3) with speed 1 it gives (0,1),
            // then (0,2), then (0,3), where the endpoints swap.
            shift = Vector2.MoveTowards(shift, nextPosition, speed);

            if (shift == nextPosition)
            {
                Vector2 changePosition = nextPosition;
                nextPosition = position;
                position = changePosition;
            }
            Rect rect = Rect;
            rect.x = shift.x;
            rect.y = shift.y;
            Rect = rect;
            // ScreenRect is set too, so this frame's drawing uses the moved rect.
            ScreenRect = rect;
        }

        /// <summary>
        /// Applying the getting ArrowTutorialElement as a texture on position with size
        /// and applying "custom style" on it
        /// </summary>
        public override void Draw()
        {
            if (!IsVisible)
            {
                DrawPreproccess();
                DrawFinalize();
                return;
            }

            // Motion advances only on Repaint events, so a frame's layout and input events do not
            // speed it up.
            if (Event.current.type != EventType.Repaint)
                return;

            CheckAnimation();
            DrawPreproccess();

            if (_tex != null)
                GUI.DrawTexture(ScreenRect, _tex, this.scaleMode, alphaBlend, _imageAspect);

            DrawFinalize();
        }

        public override void EditorDraw()
        {
            // In the editor the arrow is not animated; it is drawn at its stored rect.
            HandleClick = false;

            DrawPreproccess(true, true);

            if (_tex != null)
                GUI.DrawTexture(ScreenRect, _tex, this.scaleMode, alphaBlend, _imageAspect);

            DrawFinalize();
        }

        //For Editor accuracy:
        public override ElementBase GetNewInstance()
        {
            return new ArrowTutorialElement();
        }

        //For Editor accuracy:
        public override ElementBase Copy()
        {
            return new ArrowTutorialElement(this);
        }
    }
}
