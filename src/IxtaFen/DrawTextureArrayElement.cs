/*
 * Draws every texture in TextureArray into the same ScreenRect on each Repaint event, in list
 * order, so later entries paint over earlier ones. It raises a click event when the mouse goes
 * down inside that rect. Draw brackets its work with DrawPreproccess and DrawFinalize, and it does
 * this even while hidden. EditorDraw turns click handling off and runs only that bracketing, so no
 * textures are drawn there.
 */
using UnityEngine;
using System.Collections;
namespace IxtaFen{
    [ElementAttribute]
    public class DrawTextureArrayElement:ElementBase {
        #region fields
        private string fElementName = "DrawTextureArray";
        private ScaleMode fScaleMode;
        private bool fAlphaBlend = true;
        private float fImageAspect;
        private ArrayList fTextureArray = new ArrayList();
        #endregion //fields
        #region constructors
        public DrawTextureArrayElement():base()
        {
            fScaleMode = ScaleMode.ScaleToFit;
        }
        public DrawTextureArrayElement(Canvas parentCanvas) {
            ParentCanvas = parentCanvas;
            fScaleMode = ScaleMode.ScaleToFit;
        }
        public DrawTextureArrayElement(DrawTextureArrayElement original):base(original) {
            // A non-empty source list is shared, not copied, so both elements then see the same
            // ArrayList. An empty source leaves this element with its own new list.
            if (original.TextureArray.Count>0)
            {
                fTextureArray = original.TextureArray;
            }
            ScaleMode = original.ScaleMode;
            AlphaBlend = original.AlphaBlend;
            ImageAspect = original.ImageAspect;
        }
        #endregion //constructors
        #region properties
        public override string ElementName {
            get { 
                return fElementName;
            }
            set {
                fElementName = value;
            }
        }
        public override string ElementType {
            get {return "DrawTextureArray"; }
        }
        public ScaleMode ScaleMode { get { return fScaleMode; } set { fScaleMode = value; } }
        public bool AlphaBlend { get { return fAlphaBlend; } set { fAlphaBlend = value; } }
        public float ImageAspect { get { return fImageAspect; } set { fImageAspect = value; } }
        public ArrayList TextureArray {
            get {
                return fTextureArray;
            }
            set {
                fTextureArray = value;
            }
        }
        #endregion // properties
        #region methods
        public override void Draw() {
            // Hidden elements still run the preprocess and finalize pair, but they skip drawing
            // and click checks.
            if (!IsVisible) {
                DrawPreproccess();
                DrawFinalize();
                return;
            }
            DrawPreproccess();
            if (eventLock && Event.current.type != EventType.Repaint) {
                return;
            }
            if (Event.current.type == EventType.Repaint) {
                // Each entry is cast to Texture2D, so an entry of any other type throws
                // InvalidCastException here.
                for (int i = 0; i < fTextureArray.Count; i++) {
                    GUI.DrawTexture(ScreenRect, ((Texture2D)fTextureArray[i]), ScaleMode, AlphaBlend, ImageAspect);
                }
            }
            // Clicks are handled only when HandleClick is set and the mouse is pressed inside
            // ScreenRect. The event always passes index 0 and the fixed tag "DrawTexture".
            if (HandleClick && Event.current.type == EventType.MouseDown) {
                if (ScreenRect.Contains(Event.current.mousePosition)) {
                    ClickEvent(this, new ElementEventArgs(0, "DrawTexture", ElementName));
                }
            }
            DrawFinalize();

        }
        public override void EditorDraw() {
            HandleClick = false;
            DrawPreproccess(true, true);
            DrawFinalize();
        }
        public override ElementBase GetNewInstance() {
            return new DrawTextureArrayElement();
        }
        public override ElementBase Copy() {
            return new DrawTextureArrayElement(this);
        }
        #endregion //methods
    }
}
