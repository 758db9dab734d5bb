using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

partial class HeroCompareScreen
{
	/// <summary>Both heroes stand on the screen: the one on this device (left) and the Facebook account's (right).</summary>
	void InitHeroes()
	{
		this.leftClip = AnimationClipHelper.GetClipByUser(m_Char);
		this.rightClip = AnimationClipHelper.GetClipByUser(RightCharacter);
		StartClip(this.dialog.AnimationsGUI_L, this.leftClip);
		StartClip(this.dialog.AnimationsGUI_R, this.rightClip);
	}

	static void StartClip(AnimationsGUI anim, SpriteAnimationClip clip)
	{
		// A hero with no clip keeps whatever its side showed before, and nothing is started there.
		if (clip == null)
		{
			return;
		}
		anim.SpriteClip = clip;
		// Start(0) is only called from Init's callback, never straight after Init.
		anim.Init(delegate(object sender, EventArgs e)
		{
			anim.Start(0);
		});
	}

	void ShowLeftDetails(object sender, ElementEventArgs e)
	{
		// The left name comes from the HeroInfo given to Init, the right one from RightCharacter.
		ShowDetails(m_Char, this.heroInfo.name);
	}

	void ShowRightDetails(object sender, ElementEventArgs e)
	{
		ShowDetails(RightCharacter, RightCharacter.GetName());
	}

	/// <summary>A hero's level, race, skills and buildings (FillParams) in a window.</summary>
	void ShowDetails(PlayerData character, string name)
	{
		DialogWindowData data = new DialogWindowData();
		// Init removes this same id, 125, so a details window still open is closed when the screen
		// opens again.
		data.id = 125;
		data.isModal = true;
		data.btn_list = new System.Collections.ArrayList();
		data.btn_list.Add(DialogButton.Ok);
		data.caption = name;
		data.content = "<v><h><f><t text=[loc:874];><f></h><h><v><t text=[loc:872];><t text=[loc:868];></v><v><t text=[loc:873];><t text=[loc:869];><t text=[loc:870];></v></h></v>";
		data.width = 80f;
		data.heigth = 70f;
		data.left = 10f;
		data.top = 15f;
		data.style = WindowStyle.DecorFrame;
		DialogOptions traits = new DialogOptions();
		traits.WindowId = data.id;
		traits.Template = data;
		traits.UseHtmlParams = true;
		traits.HtmlParams = new Dictionary<string, object>();
		FillParams(character, traits.HtmlParams);
		ScreenBase.OpenDialog(new DialogController(traits));
	}

	void KeepLeftHero(object sender, ElementEventArgs e)
	{
		// The screen changes only in the reply handler, after the server has answered.
		ServerHandler.SendPacketWithHandler(new FacebookKeepPacket(m_Char.m_UserID), OnLeftKept);
	}

	void KeepRightHero(object sender, ElementEventArgs e)
	{
		ServerHandler.SendPacketWithHandler(new FacebookKeepPacket(RightCharacter.m_UserID), OnRightKept);
	}

	/// <summary>The hero on this device stays: back where the player came from.</summary>
	void OnLeftKept(object sender, EventArgs e)
	{
		World.ChangeScreen(World.GetBackTargetScreen(), (ScreenState2)null);
	}

	/// <summary>The Facebook account's hero is the player's now: the game loads it as at start.</summary>
	void OnRightKept(object sender, EventArgs e)
	{
		World.ChangeScreen(ScreenId.init, (ScreenState2)null);
	}

	void BackBtn_ClickEvent(object sender, ElementEventArgs e)
	{
		World.GoBack();
	}
}
