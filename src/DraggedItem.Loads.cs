using UnityEngine;

// The thing the player drags, and the pictures it is drawn with once they are loaded.
internal partial class DraggedItem
{
	internal Item Item
	{
		get { return item; }
	}

	internal ItemLocation Source
	{
		get { return origin; }
	}

	internal int Index
	{
		get { return slotIndex; }
	}

	// The worn picture: drawn at the size it has on the hero.
	private void OnWornTextureLoaded(Object o, ResourceCallback rc)
	{
		Texture2D texture = o as Texture2D;
		if (texture == null || item == null)
		{
			return;
		}
		Vector2 baseScale = ScreenScaler.GetBaseScale();
		item.dragTexture = texture;
		// The size is in screen units: the texture size times World.ScaleCoeff over the base
		// scale. For example, 64 px at coefficient 1.5 and base 1 gives 96.
		item.dragRect = new Rect(item.dragRect.x, item.dragRect.y, texture.width * World.ScaleCoeff.x / baseScale.x, texture.height * World.ScaleCoeff.y / baseScale.y);
	}

	// The icon: drawn at the size of the slot it was taken from.
	private void OnIconLoaded(Object o, ResourceCallback rc)
	{
		Texture2D texture = o as Texture2D;
		if (texture == null || item == null)
		{
			return;
		}
		// m_Params holds the slot rect the constructor passed in.
		Rect r = (Rect)rc.m_Params;
		item.dragTexture = texture;
		// Before the first SetPosition the whole slot rect is taken. After that only its size is
		// taken, so the drag position is kept.
		item.dragRect = notPositioned ? r : new Rect(item.dragRect.x, item.dragRect.y, r.width, r.height);
	}
}
