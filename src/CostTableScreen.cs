/*
 * Shows a building's cost table read from a cached file named after CurrentScreenID, such as
 * "tower_costs.txt" for the default. Init builds the canvas and sets the table's level from the
 * player's building for that screen. If the file is missing, it destroys the screen and calls
 * World.RestoreScreen. Otherwise it loads and measures the table and wires the Back and Upgrade
 * buttons; Upgrade sends a building-buy packet with OnUpgradeDone as its handler.
 */
using System;
using System.IO;

using IxtaFen;

using UnityEngine;

internal partial class CostTableScreen:ScreenBase{
	TableCostCanvas canvas;
	/// <summary>
	/// Static, so it picks the file and building for the next Init.
	/// </summary>
	public static ScreenId CurrentScreenID=ScreenId.tower;
	protected override void OnDestroy(){}
	internal override void Draw(){
		this.canvas.Draw();
		
		base.Draw();
	}
	internal override ScreenId ScreenID{
		get{return 	ScreenId.table_cost;}
	}
	internal override void Show(bool bShow){}
	internal override int GetStartStepTutorial(int step){
		return -1;
	}
	internal override void Init(object state){
		this.canvas=new TableCostCanvas();
		this.canvas.Rect = World.BaseWindowRect;
		string s=ResourcesProc.GetCachedDirectory();
		s+="/"+CurrentScreenID+"_costs.txt";
		this.canvas.Table._curLevel=m_Char.GetBuildingLevel(World.GetBuildingForScreen(CurrentScreenID));
		// Returning here keeps the loading steps below from running without a file.
		if(!File.Exists(s)){
			Destroy();
			World.RestoreScreen(CurrentScreenID);
			return;
		}		
		this.canvas.Table._curLevel=m_Char.GetBuildingLevel(World.GetBuildingForScreen(CurrentScreenID));
		this.canvas.Table.ContentTable = Table.OpenFromFile(s);
		this.canvas.Table.ShowTitle = true;
		this.canvas.Table.ParentRect = this.canvas.Rect;
		this.canvas.Table.RecalcArrayContent();
		this.canvas.Table.CalcContentHeigth();
		canvas.Button.ClickEvent = Back;
		canvas.ButtonUp.ClickEvent = new ElementBase.ClickEventDelegate(Upgrade);
	}
	internal override void ShowHUD(){}
	void Upgrade(object sender,ElementEventArgs eventData){
		BuildingType building=World.GetBuildingForScreen(CurrentScreenID);
		Packet p;
		p=new BuildingBuyPacket(building.ToString());
		ServerHandler.SendPacketWithHandler(p,new EventHandler(OnUpgradeDone));
	}
	public override Canvas GetScreenCanvas(){
		return canvas;
	}
}
