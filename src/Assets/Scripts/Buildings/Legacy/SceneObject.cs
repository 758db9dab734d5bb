/*
 * Holds serialized settings for one child object, found by name under a parent transform, with its
 * localized full and short names. Init must run first: it stores the parent, finds the child and
 * fetches the texts.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
internal class SceneObject
{
	public int loc_NameID;

	public int loc_ShortNameID;

	public bool m_ShowBtnArrow;

	public string m_TransformName;

	private Transform m_transform;

	private string m_LocalizedName;

	private string m_LocalizedShortName;

	private int m_LocalizedShortNameID;

	private Transform m_Parent;

	public BuildingType m_Bulding;

	internal Transform ObjTransform
	{
		get
		{
			// Retries the name lookup whenever the cached transform is null; before Init there is
			// no parent, so it logs and returns null.
			if (m_transform == null)
			{
				if (m_Parent == null)
				{
					Debug.Log("m_Parent == null");
					return null;
				}
				m_transform = m_Parent.Find(m_TransformName);
			}
			return m_transform;
		}
	}

	public string LocalizedName => m_LocalizedName;

	public string LocalizedShortName => m_LocalizedShortName;

	public int LocalizedShortNameID => m_LocalizedShortNameID;

	public SceneObject()
	{
		m_ShowBtnArrow = true;
		m_TransformName = string.Empty;
		m_LocalizedName = string.Empty;
		m_LocalizedShortName = string.Empty;
	}

	internal void Init(Transform parent)
	{
		m_Parent = parent;
		m_transform = m_Parent.Find(m_TransformName);
		m_LocalizedName = Locale.GetText(loc_NameID);
		// An ID of 0 counts as no short name, so the full name and its ID are reused.
		if (loc_ShortNameID == 0)
		{
			m_LocalizedShortName = m_LocalizedName;
			m_LocalizedShortNameID = loc_NameID;
		}
		else
		{
			m_LocalizedShortName = Locale.GetText(loc_ShortNameID);
			m_LocalizedShortNameID = loc_ShortNameID;
		}
	}
}
