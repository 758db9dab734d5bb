/*
 * Fills the treasury screen's three door pictures and wires their clicks. Both the
 * user-data-applied and the scene-inited handler rerun InitObjects, so the doors follow the
 * character's current building levels. The first two doors pick a frame from their treasury's
 * level, the third always shows frame 0. Clicks open the shrooms or gold treasury screen, or go
 * back.
 */
using System;
using IxtaFen;
using UnityEngine;

partial class TreasuryScreen
{
	/// <summary>The doors show the levels of the two treasuries; the stair is the way out.</summary>
	void InitObjects()
	{
		// The texture from Load is set at once. OnDoorLoaded, given this element as m_Params, sets
		// the texture again when the callback runs.
		canvas.DrawTextureGraphics.Texture = (Texture2D)ResourceCache.Load(st1[DoorIndex(BuildingType.shrooms_treasury)], new ResourceCallback(OnDoorLoaded, canvas.DrawTextureGraphics));
		canvas.DrawTextureGraphics_1.Texture = (Texture2D)ResourceCache.Load(st2[DoorIndex(BuildingType.gold_treasury)], new ResourceCallback(OnDoorLoaded, canvas.DrawTextureGraphics_1));
		canvas.DrawTextureGraphics_2.Texture = (Texture2D)ResourceCache.Load(st3[0], new ResourceCallback(OnDoorLoaded, canvas.DrawTextureGraphics_2));
		canvas.DrawTextureGraphics.ClickEvent = FirstAction_Click;
		canvas.DrawTextureGraphics_1.ClickEvent = SecondAction_Click;
		canvas.DrawTextureGraphics_2.ClickEvent = ThirdAction_Click;
	}

	int DoorIndex(BuildingType bld)
	{
		// Level 1 gives frame 0, level 2 gives 1, and level 3 or higher gives 2. Level 0 or below
		// also gives 0.
		return Mathf.Clamp(m_Char.GetBuildingLevel(bld) - 1, 0, 2);
	}

	void OnDoorLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		((DrawTextureGraphics)wd.m_Params).Texture = (Texture2D)assign;
	}

	void OnUserDataApplied(object sender, EventArgs e)
	{
		InitObjects();
	}

	void OnSceneInited(object sender, EventArgs e)
	{
		InitObjects();
	}

	void FirstAction_Click(object sender, ElementEventArgs e)
	{
		// Each visit starts with a new ScreenState2.
		World.ChangeScreen(ScreenId.shrooms_treasury, new ScreenState2());
	}

	void SecondAction_Click(object sender, ElementEventArgs e)
	{
		World.ChangeScreen(ScreenId.gold_treasury, new ScreenState2());
	}

	void ThirdAction_Click(object sender, ElementEventArgs e)
	{
		World.GoBack();
	}
}
