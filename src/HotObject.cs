using System;
using IxtaFen;
using UnityEngine;

// A building's name label on the panorama (LevelHolder puts one on each hot layer): drawn where the building
// stands, a click on it opens the building's screen.
internal class HotObject : MonoBehaviour
{
	internal bool m_UseButton;
	internal bool m_right;
	internal int m_LocaleID;
	private HotButton button;

	internal void Init()
	{
		// Without m_UseButton no button exists, so OnGUI draws nothing and the enable, disable and
		// click paths do nothing.
		if (!m_UseButton)
		{
			return;
		}
		button = new HotButton(new ElementBase.ClickEventDelegate(OnClick), m_right);
		button.LocaleID = m_LocaleID;
		button.SetText(Locale.GetText(m_LocaleID));
	}

	internal void DisableButton()
	{
		if (button != null)
		{
			button.IsEnableClick = false;
		}
	}

	internal void EnableButton()
	{
		if (button != null)
		{
			button.IsEnableClick = true;
		}
	}

	private void OnClick(object sender, EventArgs e)
	{
		if (button == null || !button.IsEnableClick || LocationScrollController.IsInputBlocked)
		{
			return;
		}
		// The screen the building's layer leads to, refused below the building's level as LevelHolder refuses a click on it.
		LevelHolder holder = transform.root.GetComponentInChildren<LevelHolder>();
		GotoSubSceneEx sub = holder != null ? holder.GetSub(gameObject.name) : null;
		// The layer's own screen counts only when its entry is marked m_Use; otherwise the screen
		// comes from the building name.
		ScreenId screen = sub != null && sub.m_Use ? sub.m_Screen : World.GetScreenForBuilding(gameObject.name);
		if (World.Instance.Player.GetLevel() < BuildingLevelTable.GetMinLevel(World.GetBuildingForScreen(screen)))
		{
			ScreenBase.OpenDialogWindow(newDialogType.upgradeMissingRes);
			return;
		}
		World.ChangeScreen(screen, new ScreenState2(), World.GetScreenParams(screen));
	}

	private void OnGUI()
	{
		// (no main camera for a moment while the next screen's scene replaces this one)
		if (button == null || button.m_HideTutor || Camera.main == null)
		{
			return;
		}
		Vector3 p = Camera.main.WorldToScreenPoint(transform.position);
		// GUI coordinates run down from the top, screen points up from the bottom: with a height
		// of 768, p.y 100 becomes 668.
		button.SetPosition(p.x, Screen.height - p.y);
		button.Draw();
	}
}

// A mansion interior (stable, walls, road): finds the point object the scene holds for it, hands it to the screen
// and brings the camera there; RefreshBuildingLevels refreshes the building pictures after an upgrade.
internal class InteriorView
{
	private GameObject point;
	private string pointName;

	/// <summary>
	/// onGameObject gets the scene root before the cameras move. When the point is missing it gets
	/// World.rootObject instead and the cameras stay put.
	/// </summary>
	internal InteriorView(EventHandler onGameObject, string point_name, EventHandler onReady)
	{
		pointName = point_name;
		point = GameObject.Find(point_name);
		if (onGameObject != null)
		{
			onGameObject(point != null ? point.transform.root.gameObject : World.rootObject, null);
		}
		if (point != null)
		{
			foreach (Camera cam in Camera.allCameras)
			{
				// Only x and y follow the point; each camera keeps its own z.
				cam.transform.position = new Vector3(point.transform.position.x, point.transform.position.y, cam.transform.position.z);
			}
		}
		if (onReady != null)
		{
			onReady(this, null);
		}
	}

	internal void RefreshBuildingLevels()
	{
		// The point is looked up again if it was not there at construction.
		if (point == null)
		{
			point = GameObject.Find(pointName);
		}
		LevelHolder holder = point == null ? null : point.transform.root.GetComponentInChildren<LevelHolder>();
		if (holder == null)
		{
			return;
		}
		foreach (Layer layer in holder.m_Buildings)
		{
			holder.SetLevel(layer.m_NameBuild, World.Instance.Player.GetLevelWidget(layer.m_NameBuild));
		}
	}
}
