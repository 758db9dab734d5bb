/*
 * Draws a horizontal progress bar whose fill width follows Value as a share of MaxValue, tinted by
 * a shader colour. Setting Value clamps it, rebuilds the caption text and recomputes the fill rect
 * from the inherited ScreenRect; Padding, PaddingStyle and WriteValueInPercent also trigger that
 * recompute. The constructors load the frame, background and fill textures through ResourceLoader,
 * then tint the background. Draw paints background, shader-coloured fill, frame and caption, in
 * that order, only on Repaint events.
 */
using UnityEngine;
using System;

namespace IxtaFen {
	[ElementAttribute]
	public class ProgressBarColored : ElementBase {

		#region Parrams	
		private string m_ElementName = "ProgressBarColored";
		private Rect m_Progress;

		private float m_Value;
		/// <summary>
		/// Clamped to 0..MaxValue, then caption and fill rect are rebuilt: with MaxValue 100,
		/// setting 55.4 gives "55%" in percent mode or "55/100" otherwise, and 150 is stored as
		/// 100.
		/// </summary>
		public float Value {
			set {
				m_Value = Mathf.Clamp(value,0, MaxValue);
				if(m_WriteValueInPercent) {
					m_Text = Mathf.Floor(m_Value/MaxValue*100f) +"%";
				} else {
					m_Text = Mathf.Round(m_Value) + "/" + Mathf.Round(MaxValue);
				}
				CalculateProgresRect();
			}

			get {
				return m_Value;
			}
		}

		private float m_MaxValue = 100f;
		/// <summary>
		/// Assigning this neither re-clamps m_Value nor rebuilds text or fill rect; those follow
		/// only the next Value assignment.
		/// </summary>
		public float MaxValue {
			set {
				m_MaxValue = value;
			}

			get {
				return m_MaxValue;
			}
		}

		private bool m_WriteValueInPercent;
		/// <summary>
		/// Re-assigns the current value to itself so the caption is regenerated in the new format.
		/// </summary>
		public bool WriteValueInPercent {
			set {
				m_WriteValueInPercent = value;
				Value = m_Value;
			}

			get {
				return m_WriteValueInPercent;
			}
		}

		/// <summary>
		/// Used as a percentage of the bar width, not as pixels, by the X and width calculations
		/// below.
		/// </summary>
		private float m_Padding = Device.GetScreenType() == PlatofrmDependentCoordinate.GUIwithDXOffset ? 4f : 2f;
		public float Padding {
			set {
				//it's have a reason, because the padding not calculate proportionally for two styles
				if(Device.GetScreenType() == PlatofrmDependentCoordinate.GUIwithDXOffset) {
					// The DX-offset screen type keeps at least 2, the other type allows 0; both
					// cap at 100.
					m_Padding = Mathf.Clamp(value,2,100f);
				} else {
					m_Padding = Mathf.Clamp(value,0,100f);
				}
				CalculateProgresRect();
			}
			
			get {
				return m_Padding;
			}
		}

		private int m_BorderLeft = 6;
		/// <summary>
		/// Each border setter writes straight into the frame style, whose border GUIStyle uses to
		/// nine-slice the frame texture.
		/// </summary>
		public int BorderLeft {
			set {
				m_BorderLeft = value;
				m_ProgressBarStyle.border.left = value;
			}
			
			get {
				return m_BorderLeft;
			}
		}

		private int m_BorderRight = 6;
		public int BorderRight {
			set {
				m_BorderRight = value;
				m_ProgressBarStyle.border.right = value;
			}
			
			get {
				return m_BorderRight;
			}
		}

		private int m_BorderTop = 6;
		public int BorderTop {
			set {
				m_BorderTop = value;
				m_ProgressBarStyle.border.top = value;
			}
			
			get {
				return m_BorderTop;
			}
		}

		private int m_BorderBottom = 6;
		public int BorderBottom {
			set {
				m_BorderBottom = value;
				m_ProgressBarStyle.border.bottom = value;
			}
			
			get {
				return m_BorderBottom;
			}
		}

		private GUIStyle m_LabelStyle; 
		public GUIStyle LabelStyle {
			set {
				m_LabelStyle = value;
			}
			
			get {
				return m_LabelStyle;
			}
		}

		private EPaddingStyle m_EPaddingStyle = EPaddingStyle.Both;
		public EPaddingStyle PaddingStyle {
			set {
				m_EPaddingStyle = value;
				CalculateProgresRect();
			}
			
			get {
				return m_EPaddingStyle;
			}
		}//if both, then gap both of side of bar, else before width bar similar with button class draw
		
		//this elements for skin to store source texture
		private GUIStyle m_ProgressBarStyle = new GUIStyle();
		private GUIStyle m_FillStyle;
		private Texture2D m_BackgroundTexture;

		/// <summary>
		/// Caption built by the Value setter; shown only when WriteValue is true.
		/// </summary>
		private string m_Text = "0/100";
		private GUIContent m_Content = new GUIContent("");

		//for writing procent in pregressbar
		private bool m_WriteValue;
		public bool WriteValue {
			set {
				m_WriteValue = value;
			}
			
			get {
				return m_WriteValue;
			}
		}
		

		private ChatColors m_ECoolor;
		public ChatColors EColor {
			set {
				// mColor is the colour passed to the shader in Draw; DefaultColor also overwrites
				// it from ElementColor.
				m_ECoolor = value;
				mColor = ColorPalette.GetColor(m_ECoolor);
			}
			
			get {
				return m_ECoolor;
			}
		}

		private Color  mColor = Color.red;
		private Material mGooMaterial;
		private Texture2D m_ElementSprite;
		private ShaderEffect m_Effect;
		#endregion 	

		#region Constructor
		//constructor need for using in editor
		//correctly work in editor and in game
		public ProgressBarColored() {
			//dx case
			if(Device.GetScreenType() == PlatofrmDependentCoordinate.GUIwithDXOffset) {
				m_Padding = 4;
			} else {
				m_Padding = 2;
			}

			m_BorderLeft = 6;
			m_BorderRight = 6;
			m_BorderTop = 6;
			m_BorderBottom = 6;
			m_EPaddingStyle = EPaddingStyle.Both;

			m_WriteValue = false;

			m_Text = "0/100";

			m_Content = new GUIContent("");

			m_MaxValue = 100f;

			// Initialize must run first so the textures exist before DefaultColor tints the
			// background.
			Initialize();
			DefaultColor();
		}

		public ProgressBarColored(Canvas parentCanvas) {
			m_ElementName = "ProgressBarColored";
			
			//dx case
			if(Device.GetScreenType() == PlatofrmDependentCoordinate.GUIwithDXOffset) {
				m_Padding = 4;
			} else {
				m_Padding = 2;
			}
			
			m_BorderLeft = 6;
			m_BorderRight = 6;
			m_BorderTop = 6;
			m_BorderBottom = 6;
			m_EPaddingStyle = EPaddingStyle.Both;
			
			m_Text = "0/100";
			
			m_Content = new GUIContent("");
			
			m_MaxValue = 100f;

			// ParentCanvas is set before Initialize, so loading and styling happen with the canvas
			// already attached.
			ParentCanvas = parentCanvas;
			
			Initialize();
			DefaultColor();
		}
		
		//this elements for clone texture to store source
		public ProgressBarColored(ProgressBarColored original) : base(original) {
			// The copy takes its background and frame from the style's normal and hover
			// backgrounds instead of loading them separately.
			Style = StyleFactory.GetStyle("ProgressBarColored", null);
			m_LabelStyle = StyleFactory.GetStyle("Label", null);
			
			m_BackgroundTexture = Style.normal.background;
			m_ProgressBarStyle.normal.background = Style.hover.background;
			
			m_ElementSprite = (Texture2D)ResourceLoader.Load("pr_lin" , new LoadRequest((assign, wd) => {
				m_ElementSprite = (Texture2D) assign;
			}, null));
			m_Effect = ShaderEffect.Load("progressbarcolored");
			
			// Goes through the setter, so the copy also gets matching caption text and fill rect.
			Value = original.Value;
			
			DefaultColor();
		}
		#endregion

		#region InspectorOveril
		public override string ElementName {
			get {
				return m_ElementName;
			}
			set {
				m_ElementName = value;
			}
		}
		
		public override string ElementType {
			get {
				return "ProgressBarColored";
			}
		}

		#endregion

		#region Logic


		/// <summary>
		/// Fill keeps ScreenRect's y and height; x and width come from the helpers. Example:
		/// ScreenRect x 10, width 200, padding 2, Both, value 50 of 100 gives x 14 and width (200 -
		/// 8) * 0.5 = 96.
		/// </summary>
		private void CalculateProgresRect() {
			m_Progress.width = ScreenRect.width - m_Padding *2;
			if(m_Progress.width < 0) {
				m_Progress.width = 0;
			}
			m_Progress.height = ScreenRect.height;
			m_Progress.x = CalculatePrgoressBarX(ScreenRect);
			m_Progress.y = ScreenRect.y;
			m_Progress.width = CalculatePrgoressBarWidth(ScreenRect);
		}
		
		private void Initialize() {
			Style = StyleFactory.GetStyle("ProgressBarColored", null);
			m_LabelStyle = StyleFactory.GetCloneStyle("Label", null);
			
			//frame
			m_ProgressBarStyle.normal.background = (Texture2D)ResourceLoader.Load("pr_frame", new LoadRequest((assign, wd) => {
				m_ProgressBarStyle.normal.background = (Texture2D)assign;
			}, null));
			
			//bar background
			m_BackgroundTexture = (Texture2D)ResourceLoader.Load("pr_bac", new LoadRequest((assign, wd) => {
				m_BackgroundTexture = (Texture2D)assign;
			}, null));
			
			// The bar does not react to clicks.
			HandleClick = false;
			//progress bar
			m_ProgressBarStyle.border.left = BorderLeft;
			m_ProgressBarStyle.border.right = BorderRight;
			m_ProgressBarStyle.border.top = BorderTop;
			m_ProgressBarStyle.border.bottom = BorderBottom;
			
			mGooMaterial = World.GetGuiMaterial();
			
			// The field takes the loader's return value now, and the callback assigns it again
			// with whatever the request later delivers; Draw skips the bar while it is null.
			m_ElementSprite = (Texture2D)ResourceLoader.Load("pr_lin" , new LoadRequest((assign, wd) => {
				m_ElementSprite = (Texture2D) assign;
			}, null));

			m_Effect = ShaderEffect.Load("progressbarcolored");
		}

		#endregion
		
		#region Draw

		public override void Draw() {
			// While the fill sprite is missing, only the pre/finalize calls run, keeping the base
			// class's draw bookkeeping balanced.
			if (!IsVisible || m_ElementSprite == null){
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			DrawPreproccess();
			// Graphics.DrawTexture is only valid during repaint, so all painting is restricted to
			// that event type.
			if(Event.current.type == EventType.Repaint) {
				// fill bar rect
				Graphics.DrawTexture(ScreenRect, m_BackgroundTexture, 2, 2, 2, 2);
				
				// Loads colour and light parameters into the shared GUI material before the fill
				// is drawn with it.
				m_Effect.AssignParams(World.GetGuiMaterial(), mColor, ButtonColored.DefaultLightParams);
				
				Graphics.DrawTexture(m_Progress, m_ElementSprite, 2, 2, 2, 2, World.GetGuiMaterial());
				
				//frame
				m_ProgressBarStyle.Draw(ScreenRect, m_Content, ElementID);
				
				//for writing procent in pregressbar
				if(m_LabelStyle != null) {
					// WriteValue chooses between the generated value caption and the element's own
					// Text.
					if(m_WriteValue) {
						GUI.Label(ScreenRect, m_Text, m_LabelStyle);
					} else {
						GUI.Label(ScreenRect, this.Text, m_LabelStyle);
					}
				}
				
			}
			DrawFinalize();						
		}

		#endregion

		#region Calc Rect
		
		private void DefaultColor() {
			// With no background loaded yet it falls back to the style's background and returns
			// without tinting or changing mColor.
			if(m_BackgroundTexture == null && Style != null) {
				//bar background
				m_BackgroundTexture = Style.normal.background;
				return;
			}
			// Every exactly white pixel of the background becomes ElementColor, and Apply uploads
			// the changed pixels.
			Color[] pix = m_BackgroundTexture.GetPixels(0,0, m_BackgroundTexture.width, m_BackgroundTexture.height);
			for(int x = 0; x < m_BackgroundTexture.width; x ++) {
				for(int y = 0; y < m_BackgroundTexture.height; y ++) {
					//bar
					if(Color.white == pix[y*m_BackgroundTexture.width + x]) {
						pix[y*m_BackgroundTexture.width + x] = ElementColor;
					}
				}
			}
			m_BackgroundTexture.SetPixels(pix);
			m_BackgroundTexture.Apply();

			mColor = ElementColor.ToColor();
		}
		
		private float CalculatePrgoressBarX(Rect screenRect) {
			if(m_EPaddingStyle == EPaddingStyle.Left || m_EPaddingStyle == EPaddingStyle.Both) {
				// Padding counts as a percent of width: width 200 and padding 2 shift the fill
				// right by 4.
				return screenRect.x + screenRect.width/100*m_Padding;
			}
			return screenRect.x;
		}
		
		private float CalculatePrgoressBarWidth(Rect screenRect) {
			float res = 0f;
			// Value as a percent of MaxValue; the available width loses padding percent on each
			// side before this fraction is applied.
			float val = m_Value / m_MaxValue * 100f;

			if(m_EPaddingStyle == EPaddingStyle.Both) {
				res = (screenRect.width - (screenRect.width/100f*m_Padding*2f)) * val / 100f;
			} else {
				res = (screenRect.width - (screenRect.width/100f*m_Padding*2f)) * val / 100f;
			}
			if(res < 0f) {
				res = 0f;
			}
			return res;
		}

		#endregion

		#region Inherit Calculate Rect
		
		/// <summary>
		/// Keeps the fill rect in step whenever the base class recomputes the element rect.
		/// </summary>
		protected override void DoCalculateElementRect() {
			CalculateProgresRect();
		}		
		#endregion
		#region Vitrual Methods
		
		public override void EditorDraw() {
			// Click handling is switched off only for this draw and the previous setting is
			// restored afterwards.
			bool b = HandleClick;
			HandleClick =false;
			Draw();
			HandleClick =b;
		}
		
		public override ElementBase GetNewInstance() {
			return new ProgressBarColored();
		}
		
		public override ElementBase Copy() {
			return new ProgressBarColored(this);
		}
		
		public override void Delete() {		
			m_BackgroundTexture = null;
			m_ElementSprite = null;
			m_FillStyle = null;
			m_ProgressBarStyle = null;
			LabelStyle = null;

			// The material is destroyed immediately before the base class finishes deletion.
			UnityEngine.Object.DestroyImmediate(mGooMaterial);

			base.Delete();
		}
		#endregion
	}
}//<~IxtaFen
