/*
 * Wraps a texture, kept either as a Texture2D or by name, and draws it in the editor while holding
 * the pieces of a background plane: a hotspot, a game object, a mesh filter and a renderer.
 * Setting Texture to a non-null value records that texture's name and calls InitTexture. Setting
 * TextureName does the same work by name. In editor mode it first loads the texture by that name
 * through ResourceLoader.LoadForEditor and assigns it through Texture. Delete releases the plane
 * pieces and then the base element, but does nothing in editor mode.
 */
using UnityEngine;
namespace IxtaFen{
    [ElementAttribute]
    public partial class DrawTextureAnimBgPlaneElement:ElementBase {
        #region fields
        private string fElementName = "DrawTextureAnimBgPlane";
        private Texture2D fTexture;
        public string _textureName = string.Empty;
        private ScaleMode fScaleMode;
        private bool fAlphaBlend = true;
        private float fImageAspect;
        private Hotspot _backgroundPlane;
        private GameObject _backgroundObject;
        private MeshFilter _backgroundMeshFilter;
        private MeshRenderer _backgroundMeshRenderer;
        #endregion //fields
        #region constructors
        public DrawTextureAnimBgPlaneElement():base()
        {
            
        }
        public DrawTextureAnimBgPlaneElement(Canvas parentCanvas) {
        }
        public DrawTextureAnimBgPlaneElement(DrawTextureAnimBgPlaneElement original):base(original) {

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
            get {return "DrawTextureAnimBgPlane"; }
        }
        public override Texture2D Texture {
            get { 
                return fTexture;
            }
            set {
                fTexture = value;
                // A null texture is stored as is, but it leaves the old name and skips
                // InitTexture.
                if(fTexture!=null)
                {
                    _textureName = fTexture.name;
                    InitTexture();
                }               
            }
        }
        public string TextureName {
            get { return _textureName; }
            set { 
                _textureName = value; 
                // The loaded texture goes through the Texture setter, so in editor mode
                // _textureName is replaced by the loaded texture's own name. InitTexture may also
                // run twice: once from that setter and once below.
                if(EditorMode){
                    Texture = (Texture2D)ResourceLoader.LoadForEditor(value);
                }
                // Only string.Empty is tested, so a null name still reaches InitTexture.
                if(_textureName!=string.Empty)
                {
                    InitTexture();
                }
            }
        }
        public ScaleMode ScaleMode { get { return fScaleMode; } set { fScaleMode = value; } }
        public bool AlphaBlend { get { return fAlphaBlend; } set { fAlphaBlend = value; } }
        public float ImageAspect { get { return fImageAspect; } set { fImageAspect = value; } }
        #endregion // properties
        #region methods
        public override void Delete() {
            // In editor mode this returns before base.Delete, so the element and its plane are
            // kept.
            if(EditorMode) {
                return;
            }
            // The hotspot goes first, then the cached components are dropped, then the game object
            // is destroyed, all before base.Delete.
            if (_backgroundPlane != null)
            {
                _backgroundPlane.Delete();
            }
            _backgroundMeshFilter = null;
            _backgroundMeshRenderer = null;
            GameObject.DestroyImmediate(_backgroundObject);
            base.Delete();
        }

        public override void EditorDraw()
        {
            HandleClick = false;
            // While eventLock is set, only Repaint events get through to drawing.
            if (eventLock && Event.current.type != EventType.Repaint)
            {
                return;
            }
            if (fTexture != null)
            {
                GUI.DrawTexture(ScreenRect, fTexture, ScaleMode, AlphaBlend, ImageAspect);
            }
        }
        public override ElementBase GetNewInstance() {
            return new DrawTextureAnimBgPlaneElement();
        }
        public override ElementBase Copy() {
            return new DrawTextureAnimBgPlaneElement(this);
        }
        #endregion //methods
    }
}
