/*
 * Treasury screen whose canvas has six buttons mapped in pairs to three actions: Button and
 * Button_3 call the first, Button_1 and Button_4 the second, Button_2 and Button_5 the third. Init
 * subscribes to user-data and scene-init events, starts music only once loading is done, sizes the
 * canvas and the back button, fits the last three buttons to their text, makes three textures
 * clickable and calls InitObjects. OnDestroy unsubscribes the user-data handler and deletes the
 * canvas.
 */
using IxtaFen;
using UnityEngine;

partial class TreasuryScreen:ScreenBase{
	TreasuryCanvas canvas=new TreasuryCanvas();
	string[] st1={"tre_shr_door_1", "tre_shr_door_2", "tre_shr_door_3"};
	string[] st2={"tre_sgol_door_1", "tre_sgol_door_2", "tre_sgol_door_3"};
	string[] st3={"tre_stair_1", "tre_stair_2", "tre_stair_3"};
	internal override void Update(){base.Update();}
	public override Canvas GetScreenCanvas(){
		return canvas;
	}
	internal override int GetStartStepTutorial(int step){
		return -1;
	}
	internal override void Draw(){
		this.canvas.Draw();
		
		base.Draw();
	}
	internal override ScreenId ScreenID{get{return ScreenId.treasury;}}
	internal override void Show(bool bShow){}
	internal override void Init(object state){
		ApplyUserDataAction.AfterApply+=new System.EventHandler(OnUserDataApplied);
		if (ScreenHandler.CurrentState==LoadState.done) {
			this.InitMusic (this.m_BgMusicClipName);
		}
		Scene.add_m_Inited(new System.EventHandler(OnSceneInited));
		canvas.Rect = World.BaseWindowRect;
		m_BackBtn.Rect = canvas.DesignRect.ScreenRect;
		canvas.Button.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(FirstAction_Click);
		canvas.Button_1.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(SecondAction_Click);
		canvas.Button_2.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(ThirdAction_Click);
		canvas.Button_3.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(FirstAction_Click);
		canvas.Button_4.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(SecondAction_Click);
		canvas.Button_5.ClickEvent = new IxtaFen.ElementBase.ClickEventDelegate(ThirdAction_Click);
		this.FitButtonSize(canvas.Button_3);
		this.FitButtonSize(canvas.Button_4);
		this.FitButtonSize(canvas.Button_5);
		canvas.DrawTextureGraphics.HandleClick = true;
		canvas.DrawTextureGraphics_1.HandleClick = true;
		canvas.DrawTextureGraphics_2.HandleClick = true;
		InitObjects();
	}
	internal override void ShowHUD() {}
	/// <summary>
	/// Fits a button to its text by measuring the content in pixels and converting to percent of
	/// the base window, then adding 0.2 times the new percent width to the pixel height. On a 1000
	/// by 500 base, 100 by 20 px of content gives width 10 and height (20+2)*100/500 = 4.4.
	/// </summary>
	void FitButtonSize(IxtaFen.Button m_but){
		Vector2 size=m_but.Style.CalcSize(m_but.Content);
		Rect x=m_but.ScreenRect;
		x.width=size.x*100f/World.BaseWindowRect.width;
		x.height=(size.y+x.width*0.2f)*100f/World.BaseWindowRect.height;
		// The position is also converted from ScreenRect pixels to percent, because Rect takes
		// percent.
		x.x=x.x*100f/World.BaseWindowRect.width;
		x.y=x.y*100f/World.BaseWindowRect.height;
		m_but.Rect = x;
	}
	protected override void OnDestroy(){
		// A new delegate still removes the earlier one, because delegates compare equal when their
		// target and method match.
		ApplyUserDataAction.AfterApply-=new System.EventHandler(OnUserDataApplied);
		if(canvas!=null){
			canvas.Delete();
		}
	}
}
