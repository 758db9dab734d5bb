/*
 * Camera control over a panorama of fixed points. Start takes the mansion or village points from
 * World's CameraScenePos, or from a fresh one, and snaps the camera to the nearest point. It then
 * waits for the LevelHolder before marking itself inited and raising m_Inited. Drags move every
 * camera freely, while ScrollNext, ScrollPrev and MoveCameraToPos snap to a point and raise
 * LocationChanged. The static events and fields are shared by every Scene.
 */
using System;
using UnityEngine;

// The village or mansion panorama: a row of locations the camera slides between, the buildings' hot spots on it
// (LevelHolder), and the events screens and tutorials listen to.
internal class Scene : MonoBehaviour
{
	internal static Vector3 m_Pos0 = Vector3.zero;
	internal static Vector3 m_LTPos = Vector3.zero;
	internal static float m_RealHorizont;
	internal static event EventHandler m_Inited;
	internal static event EventHandler LocationChanged;
	internal static CameraPosDelegate CameraPosInLocationChanged;

	internal bool m_bInited;
	internal int curr_point;
	private Vector3[] points;
	private LevelHolder levelHolder;
	private bool dragging;

	internal int CurrentLocation
	{
		get { return curr_point; }
	}

	private void Start()
	{
		CameraScenePos pos = World.Instance.CameraScene ?? CameraScenePos.Init();
		points = World.lastLocation == ScreenId.mansion ? pos.m_MansionPos : pos.m_VillagePos;
		// Points with x 200, 600 and 1000 and the camera at 700 give index 1.
		curr_point = NearestPoint(Camera.main.transform.position.x);
		SetCameraX(points[curr_point].x);
		levelHolder = GetComponentInChildren<LevelHolder>();
		if (levelHolder != null)
		{
			levelHolder.Initialize(new EventHandler(OnLevelsCreated));
		}
		else
		{
			// Without a LevelHolder, initialisation finishes at once.
			OnLevelsCreated(null, null);
		}
	}

	private void OnLevelsCreated(object sender, EventArgs e)
	{
		m_bInited = true;
		if (m_Inited != null)
		{
			m_Inited(this, null);
		}
	}

	private int NearestPoint(float x)
	{
		int best = 0;
		for (int i = 1; i < points.Length; i++)
		{
			if (Mathf.Abs(points[i].x - x) < Mathf.Abs(points[best].x - x))
			{
				best = i;
			}
		}
		return best;
	}

	private void SetCameraX(float x)
	{
		// The camera never leaves the span between the first and the last point.
		x = Mathf.Clamp(x, points[0].x, points[points.Length - 1].x);
		// An unchanged x returns early, so CameraPosInLocationChanged fires only on real moves.
		if (x == Camera.main.transform.position.x)
		{
			return;
		}
		// Every camera moves to the same x, keeping its own y and z.
		foreach (Camera cam in Camera.allCameras)
		{
			cam.transform.position = new Vector3(x, cam.transform.position.y, cam.transform.position.z);
		}
		if (CameraPosInLocationChanged != null)
		{
			CameraPosInLocationChanged(null, null);
		}
	}

	internal void MouseDown()
	{
		dragging = false;
	}

	internal void SetDrag(bool drag)
	{
		dragging = drag;
	}

	// The finger moved by speed pixels: the camera follows the other way.
	internal void Drag(float speed)
	{
		if (dragging)
		{
			// Dividing by ScaleCoeff.x turns screen pixels into scene units; a positive speed
			// moves the camera left.
			SetCameraX(Camera.main.transform.position.x - speed / World.ScaleCoeff.x);
		}
	}

	internal void ScrollNext()
	{
		// Stops at the last point instead of wrapping around.
		curr_point = Mathf.Min(curr_point + 1, points.Length - 1);
		MoveTo(curr_point);
	}

	internal void ScrollPrev()
	{
		curr_point = Mathf.Max(curr_point - 1, 0);
		MoveTo(curr_point);
	}

	// Settles the camera on the location nearest to where the drag left it.
	internal void MoveCameraToPos()
	{
		MoveTo(NearestPoint(Camera.main.transform.position.x));
	}

	private void MoveTo(int index)
	{
		curr_point = index;
		SetCameraX(points[index].x);
		// Only these snaps raise LocationChanged; a drag alone does not.
		if (LocationChanged != null)
		{
			LocationChanged(this, null);
		}
	}

	internal void HighlightSceneObject()
	{
		if (levelHolder != null)
		{
			levelHolder.HighLight();
		}
	}

	internal void ResetHighlightSceneObject()
	{
		if (levelHolder != null)
		{
			levelHolder.DisableButton();
			levelHolder.EnableButton();
		}
	}

	internal void CheckUnderObject()
	{
		if (levelHolder != null)
		{
			levelHolder.CheckUnderObject(this);
		}
	}

	internal HotObject GetHotButtonObject(BuildingType building)
	{
		// The hot spot child carries the building's enum name, while the building picture is named
		// with the vlg_ prefix.
		Transform t = transform.Find(building.ToString());
		return t == null ? null : t.GetComponent<HotObject>();
	}

	private GameObject GetBuildingObject(BuildingType building)
	{
		Transform t = transform.Find("vlg_" + building);
		return t == null ? null : t.gameObject;
	}

	internal void SetAnimObjectVisible(BuildingType building, bool visible)
	{
		GameObject go = GetBuildingObject(building);
		if (go != null)
		{
			// active changes only this object, whereas ShowAnimSceneObject changes its children
			// too.
			go.active = visible;
		}
	}

	internal void ShowAnimSceneObject(BuildingType building, bool show)
	{
		GameObject go = GetBuildingObject(building);
		if (go != null)
		{
			go.SetActiveRecursively(show);
		}
	}

	// Sent by the screens when they come back to the scene.
	private void ReinitHotSpots(int value)
	{
		if (levelHolder != null)
		{
			levelHolder.EnableButton();
		}
	}
}

// What World waits for before a scene callback: the scene object's name, the location, the callback.
internal class SceneEventData
{
	internal string name = string.Empty;
	internal int Location;
	internal EventHandler Callback;
}

internal static class SceneAccessors
{
	/// <summary>
	/// An extension block that gives Scene a static add_m_Inited, which subscribes to m_Inited.
	/// </summary>
	extension(Scene)
	{
		internal static void add_m_Inited(EventHandler handler)
		{
			Scene.m_Inited += handler;
		}
	}
}
