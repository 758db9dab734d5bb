using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	///  
	/// Represents a window in UI.
	/// 
	[ElementAttribute]
	public partial class Window : ElementBase
	{
	    private string elName = "Window";
	    private int windowID = -1;
	    /// <summary>
	    /// Shared by all windows. It is raised before use, so the first ID handed out is 2.
	    /// </summary>
	    private static int serialID = 1; //ID na cadeia composicional created windows
	    private GUI.WindowFunction windowFunction;
		/// <summary>
		/// Static: every constructor sets it for all windows, and any Close clears it for all.
		/// </summary>
		public static bool isModal = true; //Window causes calls to Event.Use? or does the window become modal?
	    private ArrayList elementList = new ArrayList();  //Elements contained in this window
	    /// <summary>
	    /// Both lists are applied only at the end of WindowFunctionWrapper. This lets an element
	    /// ask for changes during its own Draw without touching the list being enumerated.
	    /// </summary>
	    private ArrayList removeList = new ArrayList(); //Elements that should be removed frame
	    private ArrayList addList = new ArrayList(); //Elements that should be added next frame
		
		//effects
		public bool _drawEffectsIn = false;
		public bool _drawEffectsOut = false;
		
		internal ScreenEffectCurves effectsIn=null;
		internal ScreenEffectCurves effectsOut=null;
		internal float effectsInStartTime=0;
		internal float effectsOutStartTime=0;
		
		public ClickEventDelegate OnEndWindowEffects;
		
		public AnimationCurve _fadeIn = AnimationCurve.Linear(0.0f, 0.0f, 0.3f, 1.0f);
		public AnimationCurve _fadeOut = AnimationCurve.Linear(0.0f, 1.0f, 0.3f, 0.0f);
		
		private object lockObject = new object();

		#region metodos construtores
	    /// <summary>
	    /// A window that is modal (Event.Use is triggers, effectivelly draining care from other windows).
	    /// </summary>
	    public Window()
	    {
			isModal = true;
			windowID = NextWindowID();
			this.Style = StyleFactory.GetStyle("window", null);
	    }
	    
	    /// <summary>
	    /// Cria Window copiada de outra.
	    /// </summary>
	    /// <param name='original'></param>
	    public Window(Window original) : base(original)
	    {
			isModal = true;
			windowID = NextWindowID();
			// Only the copy sets the function here; the other constructors leave it to Draw.
			windowFunction = WindowFunctionWrapper;
			this.Style = StyleFactory.GetStyle("window", null);
	    }
		
	    /// <summary>
	    /// Cria Window pertencente ao canvas informado.
	    /// </summary>
	    /// <param name='parentCanvas'></param>
	    public Window(Canvas parentCanvas)
	    {
			isModal = true;
			ParentCanvas = parentCanvas;
			windowID = NextWindowID();
			this.Style = StyleFactory.GetStyle("window", null);
	    }
		
		#endregion
	    
	    #region propriedades
		
		private static int NextWindowID()
		{
			serialID++;
			// -1 is windowID's unassigned value, so the counter restarts at 1 when it wraps round
			// to it.
			if(serialID == -1)
				serialID = 1;
			return serialID;
		}
		
		public override string ElementName 
		{
			get { return elName; }
			set { elName = value; }
		}
		
		public override string ElementType
		{
			get { return "Window"; }
		}
		
		public int WindowID 
		{
			get { return windowID; }
		}
		
		public GUI.WindowFunction WindowFunction {
			get {
				return this.windowFunction;
			}
			set {
				windowFunction = value;
			}
		}
		
		public ArrayList ElementList 
		{
			get { return elementList; }
			set { elementList = value; }
		}
		
		public override Rect Rect 
		{ 
			get { return _rect; } 
			set 
			{ _rect = value;
			 	//defino os tamanhos no parent
				foreach(ElementBase el in elementList)
				{
					// Each child's ParentRect follows the new rect.
					el.ParentRect = this.Rect;
				}
			} 
		}
		#endregion
		
		#region metodos

		protected override void DoCalculateElementRect()
		{
			//calculo o rect dentro dela
			if(elementList.Count  > 0 && !EditorMode)
			foreach(ElementBase el in elementList)
			{
				el.ParentRect = el.Parent.ScreenRect;
			}
		}

		public override void Draw ()
		{
			// Unlike the widgets, a hidden window skips DrawPreproccess and DrawFinalize entirely.
			if(!IsVisible)
				return;
				
			DrawPreproccess();
				if (windowFunction == null)
					windowFunction = WindowFunctionWrapper;

				GUI.Window(windowID, this.ScreenRect, windowFunction, Content, Style);
			DrawFinalize();
		}
		
		/// <summary>
		/// (Somente modo Editor)Desenhas a janela.
		/// </summary>
		public override void EditorDraw ()
		{
			DrawPreproccess();
			
			if(eventLock && Event.current.type != EventType.Repaint) return; //se em modo editor, o método foi forçado a rodar e information demasiada eh geradad!
			
			Rect drawRect = GetNewRectInCanvas();
			if (windowFunction == null)
				windowFunction = WindowFunctionWrapper;
			
			GUI.Window(windowID, drawRect, windowFunction, Content, Style);
			DrawFinalize();
		}

		
		/// <summary>
	    /// Invokes the elements structure's method that draws each element. Changes GUI.matrix if switch _drawEffectsIn/_drawEffectsOut is enabled @see _drawEffectsIn _drawEffectsOut
	    /// </summary>
	    /// <param name='windowID'></param>
	    private void WindowFunctionWrapper( int windowID )
	    {
			// Without a canvas nothing is drawn, and pending adds and removes wait.
			if(ParentCanvas == null)
				return;
		
			//desenha janela
			if(elementList.Count > 0 && !EditorMode)
			{
				
				/* method, to keep things simple, changes the GUI.matrix state and, consequently, everything in this window as is skewed
				 * and changed in a animation curve fashion. EfxIn tales with pushing things in. EfxOut takes with pulling thigns out.
				 * 
				 * the only downside is that there are hacks in there, and this GUI.matrix is a global state. so we need to fix (overwrite with specified values) the matrix
				 * every time a window is called. this can be tried with GUILayouts.
				 */
				if(_drawEffectsIn && effectsIn!=null)
				{
					// Seconds since the effect started; every curve is evaluated at this time.
					float now = Time.time - effectsInStartTime;
					
					float scaleX = effectsIn._scaleX.Evaluate(now);
					float scaleY = effectsIn._scaleY.Evaluate(now);
					float posX = effectsIn._posX.Evaluate(now);
					float posY = effectsIn._posY.Evaluate(now);
					float shearX = effectsIn._shearX.Evaluate(now);
					float shearY = effectsIn._shearY.Evaluate(now);
					float rotation = effectsIn._rotation.Evaluate(now);
					
					// GUI.matrix is global state. It is saved here and restored after the children
					// so other windows draw untransformed.
					Matrix4x4 prevMatrix = GUI.matrix;

					Vector3 pivotPoint = new Vector3(Screen.width / 2f + posX, Screen.height / 2f + posY, 1);
					Matrix4x4 skew = Matrix4x4.identity;
					skew.m10 = shearX;
					skew.m01 = shearY;
					Matrix4x4 originalMatrix = Matrix4x4.identity;
				    // Moves the screen centre to the origin, then skews.
				    originalMatrix = skew * Matrix4x4.TRS((Vector3)(-new Vector2(Screen.width / 2f, Screen.height / 2f)), Quaternion.identity, Vector3.one);
					// Then scales and rotates about the origin and moves back to the centre plus
					// the curve offset. The rotation is negated.
					originalMatrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, -rotation), new Vector3(scaleX, scaleY, 1)) * originalMatrix;
				
					
					GUI.matrix = originalMatrix;

					//begingroup pq cada  janela gera um BeginGroup interno
					Rect rect = new Rect(0, 0, Screen.width, Screen.height);
					// A full-screen group gives the children a known frame under the transformed
					// matrix.
					GUI.BeginGroup( rect );
					foreach(ElementBase el in elementList)
					{
						el.Draw();
					}
					GUI.EndGroup();
					
					GUI.matrix = prevMatrix;
				}else if(_drawEffectsOut && effectsOut!=null)
				{
					float now = Time.time - effectsOutStartTime;
					
					float scaleX = effectsOut._scaleX.Evaluate(now);
					float scaleY = effectsOut._scaleY.Evaluate(now);
					float posX = effectsOut._posX.Evaluate(now);
					float posY = effectsOut._posY.Evaluate(now);
					float shearX = effectsOut._shearX.Evaluate(now);
					float shearY = effectsOut._shearY.Evaluate(now);
					float rotation = effectsOut._rotation.Evaluate(now);
					
					Matrix4x4 prevMatrix = GUI.matrix;

					Vector3 pivotPoint = new Vector3(Screen.width / 2f + posX, Screen.height / 2f + posY, 1);
					Matrix4x4 skew = Matrix4x4.identity;
					skew.m10 = shearX;
					skew.m01 = shearY;
					Matrix4x4 originalMatrix = Matrix4x4.identity;
				    originalMatrix = skew * Matrix4x4.TRS((Vector3)(-new Vector2(Screen.width / 2f, Screen.height / 2f)), Quaternion.identity, Vector3.one);
					originalMatrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, -rotation), new Vector3(scaleX, scaleY, 1)) * originalMatrix;
				
					GUI.matrix = originalMatrix;

					//begingroup pq cada  janela gera um BeginGroup interno
					Rect rect = new Rect(0, 0, Screen.width, Screen.height);
					GUI.BeginGroup( rect );
					foreach(ElementBase el in elementList)
					{
						el.Draw();
					}
					GUI.EndGroup();

					
					GUI.matrix = prevMatrix;
					
					// The out effect ends only after 0.3 s and only if a handler is set. Without
					// one, _drawEffectsOut stays set and the effect keeps drawing.
					if(now > 0.3f && OnEndWindowEffects != null)
					{
						_drawEffectsOut = false;
						// The children are dropped before the handler runs, which gets null sender
						// and args. Pending adds still land in the new list below.
						ElementList = new ArrayList();
						OnEndWindowEffects(null, null);
					}
				}else
				{
					foreach(ElementBase el in elementList)
					{
						el.Draw();
					}
				}
			}
			
			//faz as devidas alterações em rect
			if(removeList.Count > 0 || addList.Count > 0)
			{
	
				//crio nova ElementList
				ArrayList newElementList = new ArrayList();
				foreach(ElementBase el in elementList)
				{
					// Removals are applied before additions, so an element in both lists ends up
					// in the list, moved to the end.
					if(!removeList.Contains(el)) //se for remover, nao inclui!
					{
						newElementList.Add(el);
					}
				}
	
				
				//adiciono os que estão na lista add
				foreach(ElementBase el in addList)
				{
					newElementList.Add(el);
				}
				
				//define atual ElementList para a lista criada
				ElementList = newElementList;
				
				//limpa listas
				removeList.Clear();
				addList.Clear();
			}
	    }
		
	    public void AddToAddList(ElementBase element)
		{
			// Takes effect after the window's next draw pass.
			addList.Add(element);
	    }
		
		///  
		/// Adiciona um elemento. A action de desenhar ele deverá ser chamada explicitamente.
		/// 
		/// <param name="element">
		/// A <see cref="ElementBase"/>
		/// </param>
		public void AddElement(ElementBase element)
		{
			// Goes in at once, unlike AddToAddList.
			elementList.Add(element);
		}
		
		///  
		/// Remove elemento. Se for chamado pelo próprio elemento, lembre-se de setar os eventos de mouse para usados com o método Used.
		/// 
		/// <param name="element">
		/// A <see cref="ElementBase"/>
		/// </param>
		public virtual void RemoveElement(ElementBase element)
		{
			if(elementList.Contains(element))
				elementList.Remove(element);
		}
		
		public virtual void ShowElements(bool show)
		{
			foreach(ElementBase el in elementList)
			{
				el.IsVisible = show;
			}
		}
		
		public virtual void ShowElement(string element, bool show)
		{
			foreach(ElementBase el in elementList)
			{
				if(el.ElementName == element)
					el.IsVisible = show;
			}
		}

		public virtual void AddRemoveElement(ElementBase element)
		{
			// Only elements already present are queued, and they leave after the next draw pass.
			if(elementList.Contains(element))
				removeList.Add(element);
		}
		
		/// <summary>
		/// Sets the effects to the window.
		/// </summary>
		/// <param name="effectsIn">
		/// A <see cref="List<Effect>"/> list of effects for window beginning. null for disabled.
		/// </param>
		/// <param name="effectsOut">
		/// A <see cref="List<Effect>"/> list of effects for window ending. null for disabled.
		/// </param>
		public void SetEffects(List<Effect> effectsIn, List<Effect> effectsOut)
		{
			if(effectsIn!=null)
			{
				this.effectsIn = new ScreenEffectCurves(effectsIn);
				_drawEffectsIn = true;
				// The in effect starts now. The out curves are only stored; this does not set
				// _drawEffectsOut or its start time.
				effectsInStartTime = Time.time;
			}
			if(effectsOut!=null)
			{
				this.effectsOut = new ScreenEffectCurves(effectsOut);
			}
		}

		/// <summary>
		/// Cria nova window.
		/// </summary>
		/// <returns></returns>
		public override ElementBase GetNewInstance()
		{
	    	return new Window();
		}
		
		/// <summary>
		/// Faz cópia de window.
		/// </summary>
		/// <returns></returns>
		public override ElementBase Copy()
		{
		    return new Window(this);
		}
		
		#endregion
		
		/// <summary>
	    /// Close this Window.
	    /// </summary>
		public void Close()
		{
			// Clears the static flag for every window.
			isModal = false;
			this.IsVisible = false;
		}
		
		public override void Delete ()
		{
			this.IsVisible = false;
			
			// Children are deleted before their slots are nulled and the list emptied. The add and
			// remove queues are left as they are.
			foreach(ElementBase el in this.elementList)
					el.Delete();
			
			for(int i = 0; i < this.elementList.Count;i++)
				this.elementList[i] = null;
			
			this.elementList.Clear();
		}
		
		public override void Dispose ()
		{
			Close ();
		}

	}
}
