using UnityEngine;

namespace IxtaFen
{
    /// <summary>
    /// This class draws a styled box in GUI
    /// </summary>
    [ElementAttribute()]
    public class Box : ElementBase
    {
        private string elementName = "Box";

        public Box()
            : base()
        {
            // The "box" style is fetched from StyleFactory, and the current Style is passed in as
            // the second argument.
            Style = StyleFactory.GetStyle("box", Style);

            ConstructorCommnon();
        }

        public Box(Canvas parentCanvas)
            : base()
        {
            ParentCanvas = parentCanvas;
            Style = StyleFactory.GetStyle("box", Style);

            ConstructorCommnon();
        }


        public Box(Box original)
            : base(original)
        {
            // The style is re-fetched only in editor mode. Otherwise the style set up by
            // base(original) is kept.
            if (EditorMode)
            {
                Style = StyleFactory.GetStyle("box", Style);
            }
        }

        /// <summary>
        /// Box instance name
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
                return "Box";
            }
        }

        /// <summary>
        /// A box is decorative and does not take clicks.
        /// </summary>
        private void ConstructorCommnon()
        {
            HandleClick = false;
        }

        /// <summary>
        /// Applying the getting Box on position with size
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

            DrawPreproccess(true, true);

            if (eventLock && Event.current.type != EventType.Repaint)
                return;


            // With no style nothing is drawn, but DrawFinalize still runs.
            if (Style != null)
            {
                GUI.Box(ScreenRect, Content, Style);

            }

            DrawFinalize();
        }

        /// <summary>
        /// For Editor accuracy:
        /// </summary>
        public override ElementBase GetNewInstance()
        {
            return new Box();
        }

        //for Editor accuracy:
        public override ElementBase Copy()
        {
            return new Box(this);
        }

    }
 }
