using System;
using System.Collections.Generic;
using UnityEngine;

// Where a screen left the camera: the location index and the camera position (restored by GoBack).
internal class ScreenPositionData
{
	internal int LocationIndex;
	internal Vector3 CameraPosition;

	internal ScreenPositionData()
	{
	}

	internal ScreenPositionData(int location, Vector3 position)
	{
		LocationIndex = location;
		CameraPosition = position;
	}

	internal int Location
	{
		get { return LocationIndex; }
	}
}

// The camera positions of the village's three locations and the mansion's two: one screen width apart
// from the panorama's left edge.
internal class CameraScenePos
{
	internal Vector3[] m_VillagePos;
	internal Vector3[] m_MansionPos;

	internal static CameraScenePos Init()
	{
		CameraScenePos pos = new CameraScenePos();
		pos.m_VillagePos = Row(3);
		pos.m_MansionPos = Row(2);
		return pos;
	}

	private static Vector3[] Row(int count)
	{
		// One location spans the base window's width in world units.
		float w = World.BaseWindowRect.width / World.ScaleCoeff.x;
		Vector3[] row = new Vector3[count];
		for (int i = 0; i < count; i++)
		{
			// Positions sit at location centres. For example, w 800 gives x0+400, x0+1200,
			// x0+2000.
			row[i] = new Vector3(Scene.m_Pos0.x + w * (i + 0.5f), Scene.m_Pos0.y, Camera.main.transform.position.z);
		}
		return row;
	}
}

// Names of the objects the game loads as whole scenes.
internal static class PlaceholderType
{
	internal static string GetName()
	{
		return "tutorial";
	}

	internal static string GetVillageBundle()
	{
		return "village";
	}

	internal static string GetMansionName()
	{
		return "mansion";
	}
}

// One picture of a building level on the panorama: texture name, where it lies, where its hot spot sits.
[Serializable]
internal class TextureData
{
	public string m_Name = string.Empty;
	public Vector3 m_Pos;
	public Vector3 m_PosSpot;
}

// One building layer of a LevelHolder panorama, with a picture per level.
[Serializable]
internal class Layer
{
	public int Order;
	public string m_NameBuild = string.Empty;
	public TextureData[] m_TextureData;
	public bool HotObjt;
	public bool m_RightBtn;
	public int m_LocaleID;
	public GotoSubSceneEx m_SubInfo = new GotoSubSceneEx();
}

// What Hotspot.Create hands to the loaded-texture callback.
internal class HotspotBuildContext
{
	internal MeshRenderer _mr;
	internal MeshFilter mf;
	internal MeshCollider mc;
	internal Hotspot pl;
	internal EventHandler evnt;
}

// The shadow plane a tutorial lays over the scene.
internal class SPlane : MonoBehaviour
{
}

// The main camera's 2D sizing: pixel for pixel on GUI screens, the panorama's 480 rows on scene screens.
public class Camera2D : MonoBehaviour
{
	internal void SetScreenSize(bool pixelPerfect)
	{
		Camera cam = GetComponent<Camera>();
		cam.orthographic = true;
		// Orthographic size is half the visible height, so 240 shows 480 rows.
		cam.orthographicSize = pixelPerfect ? Screen.height / 2f : 240f;
	}
}

// Clouds drifting over the village; one switch for all of them.
internal class CloudHandler : MonoBehaviour
{
	private static bool cloudsEnabled = true;
	public float m_Speed = 10f;
	public float m_Width = 2400f;

	internal static void SetEnabled(bool enable)
	{
		cloudsEnabled = enable;
	}

	private void Update()
	{
		if (!cloudsEnabled)
		{
			return;
		}
		Vector3 p = transform.position;
		p.x += m_Speed * Time.deltaTime;
		// Once past m_Width from the panorama's left edge, the cloud jumps back to that edge. At
		// the default 10 units per second that takes 240 s.
		if (p.x > Scene.m_Pos0.x + m_Width)
		{
			p.x = Scene.m_Pos0.x;
		}
		transform.position = p;
	}
}

// Dialog ids the scene opens.
internal static class newDialogType
{
	// The player's level is below the building's (BuildingLevelTable.GetMinLevel).
	internal const int upgradeMissingRes = 133;
}

// One building layer of the panorama mesh: its material and its two triangles (LevelHolder.Panorama).
internal class SubMeshData
{
	internal Material mt;
	internal List<int> m_tris = new List<int>();
}
