using System;
using UnityEngine;

/// <summary>The village and the mansion stand on a panorama scene: its object comes in (loaded from the resources) and,
/// once the scene reports it is ready, the screen puts its location scroller (HUD sticks) over it.</summary>
internal static class PanoramaLoader
{
	/// <summary>Makes the screen's scene object from what was loaded (a prefab); without one, an empty object carrying the Scene.</summary>
	internal static GameObject Create(UnityEngine.Object loaded, string name)
	{
		// as gives null for a null or non-GameObject asset, which falls back to an empty object
		// called name.
		GameObject prefab = loaded as GameObject;
		GameObject scene = prefab != null ? UnityEngine.Object.Instantiate(prefab) : new GameObject(name);
		// Ensures a Scene so GetComponent<Scene>() in OnSceneInited finds one.
		if (scene.GetComponent<Scene>() == null)
		{
			scene.AddComponent<Scene>();
		}
		return scene;
	}
}

internal partial class VillageScreen
{
	private void OnVillageLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		GameObject village = PanoramaLoader.Create(assign, PlaceholderType.GetVillageBundle());
		OnScreenGameObject(village, null);
		// CloudHandler is enabled only on the village path, not the mansion's.
		CloudHandler.SetEnabled(true);
	}

	private void OnSceneInited(object sender, EventArgs e)
	{
		// Unsubscribes first so it runs once; a new delegate of the same method and target removes
		// the old one.
		Scene.m_Inited -= new EventHandler(OnSceneInited);
		// The screen object's Scene wins; sender is used only when there is no screen object.
		scene = m_ScreenGameObject != null ? m_ScreenGameObject.GetComponent<Scene>() : sender as Scene;
		// The saved location and camera position are applied before the scroll controller is
		// built.
		if (screenPosition != null)
		{
			locationIndex = screenPosition.LocationIndex;
			Camera.main.transform.position = screenPosition.CameraPosition;
		}
		scrollController = new LocationScrollController(scene);
		scrollController.Init();
		EnableFinalizeFadeIn = true;
		if (HeroCallback != null && HeroCallback.ClickHandler != null)
		{
			// The hero handler runs only after scrolling is set up.
			HeroCallback.ClickHandler(HeroCallback.HandlerTarget, null);
		}
	}
}

internal partial class MansionScreen
{
	private void OnMansionLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		GameObject mansion = PanoramaLoader.Create(assign, PlaceholderType.GetMansionName());
		OnScreenGameObject(mansion, null);
	}

	private void OnSceneInited(object sender, EventArgs e)
	{
		Scene.m_Inited -= new EventHandler(OnSceneInited);
		scene = m_ScreenGameObject != null ? m_ScreenGameObject.GetComponent<Scene>() : sender as Scene;
		scrollController = new LocationScrollController(scene);
		scrollController.Init();
		// Hot spots are refreshed before isReady is set.
		UpdateMansion();
		isReady = true;
		EnableFinalizeFadeIn = true;
	}

	internal override void UpdateMansion()
	{
		if (m_ScreenGameObject != null)
		{
			// With DontRequireReceiver nothing is raised if no component has ReinitHotSpots.
			m_ScreenGameObject.SendMessage("ReinitHotSpots", 1, SendMessageOptions.DontRequireReceiver);
		}
	}
}
