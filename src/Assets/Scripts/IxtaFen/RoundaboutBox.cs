/*
 * A carousel-style GUI element lays its images out on a circle seen edge-on, so items shrink and
 * rise towards the back. The user drags sideways to turn the circle, and on release it spins on
 * towards a slot angle and stops. It then works out the selected index into Value and raises
 * ClickEvent. Setting Contents builds one placement per image. Each Draw runs drag handling, then
 * one animation step, then layout, then paints the items back to front. The item angles and
 * m_CurrentValue always change together through SpinCircle.
 */
using UnityEngine;
using System;
using System.Collections;


namespace IxtaFen {
	//caroussel emulate
	
	[ElementAttribute]
	public class RoundaboutBox : ElementBase {

#region Parrams

		#region InspectorOveril
		private string m_ElementName = "RoundaboutBox";
		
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
				return "RoundaboutBox";
			}
		}
		#endregion

		//texture 
		private GUIContent[] m_Contents;
		public GUIContent[] Contents {
			set {
				m_Contents = value;
				RegenContent();
			}
			get {
				return m_Contents;
			}
		}

		private int m_Value;
		/// <summary>
		/// Setting Value only stores the index; it does not turn the wheel.
		/// </summary>
		public int Value {
			set {
				m_Value = value;
			}
			get {
				return m_Value;
			}
		}

		//menu items 
		private ItemPlacement[] m_ItemsList;
		
		private bool m_IsSpining;
		/// <summary>
		/// Target rotation in degrees for the spin animation started on release.
		/// </summary>
		private float m_SpinTo;	
		
		/// <summary>
		/// Last acos angle under the cursor, used to turn the next drag into a rotation delta.
		/// </summary>
		private float m_MouseAngle;
		/// <summary>
		/// Total rotation in degrees since the items were built; it is unbounded and can be
		/// negative.
		/// </summary>
		private float m_CurrentValue;
		
		private bool m_MouseDrag;
		private ArrayList m_DrawList;
		
		/// <summary>
		/// Largest upward lift in pixels, reached by an item at the back (scale 0.5 lifts it 30
		/// pixels with the default 60).
		/// </summary>
		public int _backAHeigth = 60;
		
		//скорость резервированая для сплина, чтоб ее изменить
		public float AngleSpeed = 3f;
		
		private Vector2 _lastMousePos;
		private int _itemCount;
#endregion

#region Logic

		private void RegenContent() {
			// The item angles and the later layout both need ScreenRect and at least one item.
			_itemCount = Contents.Length;
			
			m_ItemsList = new ItemPlacement[_itemCount];
			
			// This is integer division: 5 items give 72 degrees, 7 give 51.
			float proceedTo = 360/_itemCount;
			int count = 0;
			
			GUIStyle image = null;
			image = StyleFactory.GetCloneStyle("label", image);
			image.imagePosition = ImagePosition.ImageAbove;
			image.alignment = TextAnchor.MiddleCenter;
			
			foreach(GUIContent content in Contents) {
				ItemPlacement newItem = new ItemPlacement();
				newItem.ItemStyle = image;
				// Item 0 starts at 360 (the front), item 1 at 288, and so on, going around the
				// circle.
				newItem.Angle = 360 - (count*proceedTo);
				newItem.Content = content;
				newItem.Id = count;
				m_ItemsList[count] = newItem;
				count++;
			}
			
			RecalcContent();
		}

		//my sorting function
		void Add(ItemPlacement item){
			// This is an insertion sort by ascending scale, so the far items are painted first and
			// the near ones on top; an equal scale goes before the earlier item.
			for(int i = 0; i < m_DrawList.Count; i++){
				if(((ItemPlacement)m_DrawList[i]).scale >= item.scale){
					m_DrawList.Insert(i, item);
					return;
				}
			}
			m_DrawList.Add(item);
		}
		
		public void RecalcContent() {
			//get central pos to rotate elements
			float central = ScreenRect.x +  ScreenRect.width/2;
			float gap = ScreenRect.width/10;
			float range = ScreenRect.width/2 - gap;
			
			m_DrawList = new ArrayList();
			
			foreach(ItemPlacement item in m_ItemsList)  {
				// The circle is projected onto the x axis: angle 90 puts the item centre range
				// pixels right of the middle, and angle 270 puts it range pixels left.
				item.Rect.x  = central + Mathf.Sin(item.Angle*Mathf.PI/180) * range;
				float cos 	= Mathf.Abs(Mathf.Cos(item.Angle*Mathf.PI/180) - 1);
				// |cos-1| runs from 0 at the front to 2 at the back, so scale runs from 1 down to
				// 0.5; at angle 90 it is 0.75.
				float scale = 1 - (cos/4);
				item.scale	= scale;
				
				Vector2 size = item.ItemStyle.CalcSize(item.Content); 
				float x2y = size.x/size.y;

				// The item is fitted to the element's height while keeping the image's
				// width-to-height ratio.
				size.x = ScreenRect.height;
				size.y = ScreenRect.height/x2y;

				item.Rect.width = size.x*scale;
				item.Rect.x -= item.Rect.width/2;
					
				item.Rect.height = size.y*scale;
				item.Rect.y = ScreenRect.y + ScreenRect.height/2 - item.Rect.height/2 - (_backAHeigth - _backAHeigth * scale);
				Add(item);//setup draw order
			}
			
		}
		
		//this element for testing in editor use
		private void Initialize() {
			GUIContent[] elements = new GUIContent[5];
			
			elements[0] = new GUIContent();
			elements[0].image = (Texture)ResourceLoader.Load("ib_shr_find", new LoadRequest((assign, wd) => {
				((GUIContent)wd.m_Params).image = (Texture2D)assign;
			}, elements[0]));

			elements[1] = new GUIContent();
			elements[1].image = (Texture)ResourceLoader.Load("ib_gold", new LoadRequest((assign, wd) => {
				((GUIContent)wd.m_Params).image = (Texture2D)assign;
			}, elements[1]));
			
			elements[2] = new GUIContent();
			elements[2].image = (Texture)ResourceLoader.Load("ib_shr_find", new LoadRequest((assign, wd) => {
				((GUIContent)wd.m_Params).image = (Texture2D)assign;
			}, elements[2]));
			
			elements[3] = new GUIContent();
			elements[3].image = (Texture)ResourceLoader.Load("ib_gold", new LoadRequest((assign, wd) => {
				((GUIContent)wd.m_Params).image = (Texture2D)assign;
			}, elements[3]));
			
			elements[4] = new GUIContent();
			elements[4].image = (Texture)ResourceLoader.Load("ib_shr_find", new LoadRequest((assign, wd) => {
				((GUIContent)wd.m_Params).image = (Texture2D)assign;
			}, elements[4]));
			
			Contents = elements;
		}
		#endregion

#region Calculate

		private float GetNewSpinTo(Vector2 m_pos) {
			float central = ScreenRect.x +  ScreenRect.width/2;
			// Because of the Contains checks in CheckDrag, x stays within the rect, so the ratio
			// stays within -1..1 and the result is 0 at the right edge, 90 in the middle and 180
			// at the left.
			float r = ScreenRect.width/2;//высота это не ширена
			
			//могут возникнуть странности, если за круг вылезешь, могут быть нарушения логики
			float cosinus = m_pos.x - central;
			
			return Mathf.Acos((cosinus)/(r))*180/Mathf.PI;
		}
		
		//поворот колеса
		private void SpinCircle(float delta) {
			m_CurrentValue += delta;
			foreach(ItemPlacement item in m_ItemsList)  {
				item.Angle += delta;
			}
		}
		
		//return spin value in -360 to 360. we in transfer to time animation later
		private float GetNewSpinToFreeFromMouse(float speed) {
			// Only the sign of _transferAngle matters here. With a 72-degree step and a current
			// rotation of 100, a positive sign gives ceil(172/72)*72 = 216 and a negative sign
			// gives ceil(28/72)*72 = 72.
			if(_transferAngle > 0) {
				float transferAngle = m_CurrentValue + 360/_itemCount;
				int reality_i = Mathf.CeilToInt(transferAngle/(360/_itemCount));
				transferAngle = reality_i *(360/_itemCount);
				return transferAngle;
			} else {	
				float transferAngle = m_CurrentValue - 360/_itemCount;
				int reality_i = Mathf.CeilToInt(transferAngle/(360/_itemCount));
				transferAngle = reality_i *(360/_itemCount);
				return transferAngle;
			}
		}
		
		
		private void CheckDrag() {
			//start drag
			if(ScreenRect.Contains(Event.current.mousePosition) && Event.current.type == EventType.MouseDown) {
				m_MouseDrag = true;
				m_IsSpining = false;
				m_MouseAngle = GetNewSpinTo(Event.current.mousePosition);
				_lastMousePos = Event.current.mousePosition;
				_transferAngle = 0;
			}
			
			if(m_MouseDrag) {
				if(ScreenRect.Contains(Event.current.mousePosition) && Event.current.type == EventType.MouseDrag) {
					m_IsSpining = false;
					float temp = GetNewSpinTo(Event.current.mousePosition);
					// Moving right lowers the acos angle, so delta is positive and the angles
					// grow.
					float delta = m_MouseAngle - temp;
					SpinCircle(delta);
					m_MouseAngle = temp;
					
					_crsPos = Event.current.mousePosition - _lastMousePos;
					_lastMousePos = Event.current.mousePosition;
					
					// The horizontal pixel movement since the last drag event, scaled by the frame
					// time, decides on release between a fling and a snap.
					_transferAngle = _crsPos.x * Time.deltaTime;
				}
			}

			//mouse up
			if(Event.current.type == EventType.MouseUp || ((ScreenRect.Contains(Event.current.mousePosition) == false) && Event.current.type == EventType.MouseDrag)) {
				m_MouseDrag = false;
				
				if(Mathf.Abs(_transferAngle) > 2f) {
					m_IsSpining = true;
					m_SpinTo = GetNewSpinToFreeFromMouse(_transferAngle);
				} else {
					//snap to element
					float transferAngle = m_CurrentValue;
					// This snaps to the nearest slot: a rotation of 100 with a 72-degree step
					// rounds to 1, giving 72, so the direction is set to negative.
					int reality_i = Mathf.RoundToInt(transferAngle/(360/_itemCount));
					transferAngle = reality_i *(360/_itemCount);
					
					if(transferAngle != m_CurrentValue) {
						m_IsSpining = true;
						m_SpinTo = transferAngle;
						
						if(transferAngle > m_CurrentValue) {
							_transferAngle = 0.1f;
						} else {
							_transferAngle = -0.1f;
						}
					}
				}
			}
		}
		
		private float _transferAngle;
		private Vector2 _crsPos;
			
		private void CheckAnimation() {
			if(!m_IsSpining) {
				return;
			}
			// The spin stops once the rounded magnitudes are within 3 degrees; otherwise the wheel
			// turns AngleSpeed degrees per Draw call in the direction given by the sign of
			// _transferAngle.
			float distance = Mathf.Abs(Mathf.Abs(Mathf.CeilToInt(m_CurrentValue)) - Mathf.Abs(Mathf.CeilToInt(m_SpinTo)));
			if(distance <= 3) {
				m_IsSpining = false;
				//делаем идеальный поворот до кратного и выбираем объект
				
				float variant = Mathf.CeilToInt(m_CurrentValue/_itemCount)*_itemCount;
				distance = Mathf.Abs(m_CurrentValue) - Mathf.Abs(variant);
				
				if(distance > 0) {
					SpinCircle(distance);
				} else {
					SpinCircle(-distance);
				}
				
				// 215 / 72 rounds to 3, which becomes the index; -2 maps to 5-2 = 3.
				int corrected = Mathf.RoundToInt(m_CurrentValue/(360/_itemCount));
				if(Mathf.Abs(corrected) < _itemCount) {
					if(corrected < 0) {
						m_Value = _itemCount + corrected;
					} else {
						m_Value = corrected;
					}				
				} else {
					// Out-of-range slots are wrapped using integer division: 7 gives kk 2, so the
					// index is 2; -7 gives kk 2 and the index 5-2 = 3; 10 gives 0.
					int kk = Mathf.Abs(corrected) -  Mathf.Abs(Mathf.CeilToInt(corrected/_itemCount)*_itemCount);
					if(kk == 0) {
						m_Value = kk;
					} else if(corrected <= 0) {
						m_Value = _itemCount - kk;
					} else {
						m_Value = kk;
					}
				}

				if(ClickEvent != null) {				
					ClickEvent(this, new ElementEventArgs(0, this.Content.text, ElementName));
				}

				_transferAngle = 0;
				return;
			} else if(_transferAngle > 0) {
				SpinCircle(AngleSpeed);
			} else  {
				SpinCircle(-AngleSpeed);
			}
		}
		
		#endregion

#region Draw

		public override void Draw() {
			if(!IsVisible){
				DrawPreproccess();
				DrawFinalize();
				return;
			}
			
			DrawPreproccess();
			// Under eventLock, only Repaint events get past this point.
			if(eventLock && Event.current.type != EventType.Repaint) {
				return;
			}
			
			if(m_ItemsList != null) {

				// Drag, animation and layout all run before painting, so the labels reflect this
				// event's rotation.
				CheckDrag();
				CheckAnimation();
				RecalcContent();
				
				foreach(ItemPlacement item in m_DrawList) {
					GUI.Label(item.Rect, item.Content, item.ItemStyle);
				}
				
			}
			
			DrawFinalize();
		}

		public override void EditorDraw() {
			// In the editor the element does no drag handling or animation and paints without the
			// item style.
			HandleClick = false;

			DrawPreproccess(true, true);
			
			if(m_ItemsList != null) {
				RecalcContent();
				
				foreach(ItemPlacement item in m_DrawList) {
					GUI.Label(item.Rect, item.Content);
				}
			}
			
			DrawFinalize();
		}
		
		public override ElementBase GetNewInstance() {
			return new RoundaboutBox();
		}
		
		public override ElementBase Copy() {
			return new RoundaboutBox(this);
		}
		
		public override void Delete() {
			if(m_Contents != null) {
				for(int i = 0; i < m_Contents.Length; i ++) {
					// This drops the image references so the textures are not kept alive by this
					// element.
					m_Contents[i].image = null;
				}
			}
			if(m_ItemsList != null) {
				for(int i = 0; i < m_ItemsList.Length; i ++) {
					m_ItemsList[i].Content = null;
				}
			}
			m_Contents = null;
			m_ItemsList = null;
			if(m_DrawList != null) {
				m_DrawList.Clear();
			}
		}
#endregion

#region Constructor

		//constructor need for using in editor
		//correctly work in editor and in game
		public RoundaboutBox() {
			// Loads the five placeholder images, so the element has items from the start.
			Initialize();
		}
		
		public RoundaboutBox(Canvas parentCanvas) {
			ParentCanvas = parentCanvas;
			// Outside editor mode the element has no items until Contents is set, and Draw skips
			// them until then.
			if(EditorMode) {
				Initialize();
			}
		}
		
		//this elements for clone texture to store source
		public RoundaboutBox(RoundaboutBox original) : base(original) {
			if(EditorMode) {
				Initialize();
			} else if(original.m_Contents != null) {
				// Each GUIContent is copied into a new one, and assigning Contents rebuilds the
				// placements for the copy.
				Contents = Array.ConvertAll(original.m_Contents, content => new GUIContent(content));
			}
		}
		#endregion
	}	
}
