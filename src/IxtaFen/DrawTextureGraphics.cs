using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

namespace IxtaFen {
	/// <summary>
	/// Draw texture element.
	/// </summary>
	[Element]
	public partial class DrawTextureGraphics : ElementBase{
		// Name of this element.
		private string elementName = "DrawTextureGraphics";

		// Texture of this element.
		private Texture2D texture;
		string lastTextureName;
		public RectOffset border { get; set; }

		bool autoRefresh;
		public bool AutoRefresh {
			get {
				return autoRefresh;
			}
			set {
				autoRefresh = value;
			}
		}

		public bool WithPreprocess = false;
		//file load request
		private LoadRequest loadRequest;

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaFen.DrawTextureGraphics"/> class.
		/// </summary>
		public DrawTextureGraphics ()
		{
			lastTextureName = "";
			border = new RectOffset ();
			InitDefaults ();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaFen.DrawTextureGraphics"/> class.
		/// </summary>
		/// <param name="parentCanvas">Parent canvas.</param>
		public DrawTextureGraphics (Canvas parentCanvas)
		{
			lastTextureName = "";
			border = new RectOffset ();
			ParentCanvas = parentCanvas;
			InitDefaults ();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaFen.DrawTextureGraphics"/> class.
		/// </summary>
		/// <param name="original">Original.</param>
		public DrawTextureGraphics (DrawTextureGraphics original) : base(original)
		{
			lastTextureName = "";
			border = new RectOffset ();
			if (original.Texture != null) {
				this.Texture = original.Texture;
			} else {
				this.Texture = new Texture2D (1, 1);
			}
			InitDefaults ();
		}

		/// <summary>
		/// Inits the defaults.
		/// </summary>
		private void InitDefaults () {
			_animationClipName = "ui_click";
		}

		/// <summary>
		/// Name of the element.
		/// </summary>
		/// <value>The name of the element.</value>
		public override String ElementName {
			get {
				return elementName;
			}
			set {
				elementName = value;
			}
		}

		/// <summary>
		/// Type of the element.
		/// </summary>
		/// <value>The type of the element.</value>
		public override String ElementType {
			get {
				return "DrawTextureGraphics";
			}
		}

		/// <summary>
		/// Texture of this element.
		/// </summary>
		/// <value>The texture.</value>
		public override Texture2D Texture {
			get {
				return texture;
			}
			set {
				texture = value;
				if (value != null && value.name != string.Empty) {
					lastTextureName = value.name;
				}
			}
		}

		/// <summary>
		/// Дсть отврисовки.
		/// </summary>
		public override void Draw () {
            if (!IsVisible)
            {
                return;
            }           

			if (WithPreprocess) {
				DrawPreproccess ();
			}

			//если текстурка не в памяти, но есть инфа об имени, то пытаемся грузануть
			if (texture == null && AutoRefresh && loadRequest == null && lastTextureName != string.Empty) {
                if (World.UseDebugLog) {
                    Debug.LogWarning("##########$$$$$$$$$$$$$$$$$$$$$$$$$##################  " + lastTextureName);
                }

                loadRequest = new LoadRequest (new LoadCallback(OnTextureLoaded), null);
                ResourceLoader.Load(lastTextureName, loadRequest);
            }

            if (Event.current.type != EventType.Repaint) {
				return;
			}

			if (texture == null) {
				return;
			}

			if (border == null) {
				Graphics.DrawTexture(ScreenRect, texture);
			} else {
				Graphics.DrawTexture(ScreenRect, texture, border.left, border.right, border.top, border.bottom);
			}

			if (WithPreprocess) {
				DrawFinalize ();	
			}
		}

		/// <summary>
		/// Что будет рисоваться при дизайне.
		/// </summary>
		public override void EditorDraw ()
		{
			this.HandleClick = false;
			DrawPreproccess (true, true);

			if (texture != null) {
				Graphics.DrawTexture (ScreenRect, texture, border.left, border.right, border.top, border.bottom);
			}

			DrawFinalize ();
		}


        private void OnTextureLoaded(UnityEngine.Object assign, LoadRequest wd) {
            
            this.Texture = (Texture2D)assign;
            loadRequest = null;
        
		}

		/// <summary>
		/// Gets new instance.
		/// </summary>
		/// <returns>The new instance.</returns>
		public override ElementBase GetNewInstance () {
			return new DrawTextureGraphics ();
		}

		/// <summary>
		/// Copy this element.
		/// </summary>
		public override ElementBase Copy () {
			return new DrawTextureGraphics (this);
		}

		public override void Delete ()
		{
			Resources.UnloadAsset (texture);
			texture = null;

			base.Delete ();
		}
	}
}
