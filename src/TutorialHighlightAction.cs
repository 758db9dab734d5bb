/*
 * Tutorial step that highlights a building on the current screen. Start makes a 1x1 shadow texture
 * at ALPHA_SHADOW opacity, opens a window and finds the screen object and its "vlg_" building
 * child. It then shifts the building's HotName object by the base window offset times
 * World.ScaleCoeff, subscribes to camera moves and starts the "OnSceneStarted" coroutine. Stop
 * shows the building's animation again, changes screen when asked to, moves HotName back and
 * notifies listeners.
 */
using IxtaFen;
using UnityEngine;
partial class TutorialHighlightAction:TBaseAction{
	Texture2D shadowTexture;
	Scene scene;
	ArrowTutorialElement arrow;
	HotSpotElement hotSpot;
	HotButton hotButton;
	SPlane plane;
	bool firstShow=true;
	bool clicked;
	bool goToScreen;
	GameObject hotNameObject;
	Vector3 hotNamePosition=Vector3.zero;
	protected override void Start(ElementTutorial eT){
		this.shadowTexture=new Texture2D(1, 1,TextureFormat.ARGB32, false);
		shadowTexture.name="TClickSceneObj";
		shadowTexture.SetPixel(0, 0,new Color(0f, 0f, 0f, ALPHA_SHADOW));
		shadowTexture.Apply();
		this.InitWindow("Box", new GUI.WindowFunction(this.DrawWindow), false);
		GameObject screenObject=GameObject.Find(World.GetCurrentScreen().ScreenID.ToString());
		// Throws if the child is absent, since FindChild then returns null.
		GameObject buildingObject=screenObject.transform.FindChild("vlg_"+eT.m_building).gameObject;
		this.hotNameObject=buildingObject.transform.FindChild("HotName").gameObject;
		// The position before the shift is kept so Stop can put HotName back; Stop therefore needs
		// Start to have run.
		Vector3 position=hotNamePosition=hotNameObject.transform.position;
		position.y+=World.BaseWindowRect.y*World.ScaleCoeff.y;
		position.x-=World.BaseWindowRect.x * World.ScaleCoeff.x;
		hotNameObject.transform.position=position;
		this.scene=screenObject.GetComponent<Scene>();
		Scene.CameraPosInLocationChanged+=new CameraPosDelegate(OnCameraPosChanged);
		SceneEventData eventData=new SceneEventData();
		eventData.Location=scene.curr_point;
		eventData.Callback=new System.EventHandler(OnCameraPosChanged);
		eventData.name = World.GetCurrentScreen().ScreenID.ToString();
		World.Instance.StartNamedCoroutine("OnSceneStarted", eventData);
	}
	/// <summary>
	/// True when the scene has no hot button object for this step's building.
	/// </summary>
	internal bool IsHotButtonMissing(){return scene.GetHotButtonObject(m_et.m_building)==null;}
	internal override void Draw(){
		if(m_Window!=null)
			m_Window.Draw();
		base.Draw();
	}
	protected override void Stop(){
		if(hotButton!=null)hotButton.m_HideTutor=false;
		this.scene.SetAnimObjectVisible(m_et.m_building, true);
		this.scene.ShowAnimSceneObject(m_et.m_building, true);
		// Changes screen only for a nonzero building with goToScreen set; ResetLocks clears the
		// flag so the step stays on the current screen.
		if(m_et.m_building!=0&&goToScreen){
			World.ChangeScreen(World.GetScreenForBuildingType(m_et.m_building), new ScreenState2());
		}
		hotNameObject.transform.position=hotNamePosition;
		Notify(null, null);
	}
	internal override void ResetLocks(){
		m_Stop=true;
		goToScreen=false;
	}
}
