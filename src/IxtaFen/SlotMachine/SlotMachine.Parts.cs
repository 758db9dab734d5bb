using UnityEngine;

namespace IxtaFen
{
	// The halves of the slot machine's pieces and of the item slot element.

	public partial class ItemInfoElement
	{
		/// <summary>The empty slot shows the picture of the kind of item it takes.</summary>
		private void AdditionalUpdate()
		{
			string icon = null;
			// Other kinds get no overlay.
			switch (itemType)
			{
				case ItemKind.helmet: icon = "icon_helmet"; break;
				case ItemKind.amulet: icon = "icon_amulet"; break;
				case ItemKind.armor: icon = "icon_armor"; break;
				case ItemKind.weapon: icon = "icon_weapon"; break;
				case ItemKind.shield: icon = "icon_defence"; break;
				case ItemKind.ring: icon = "icon_ring"; break;
			}
			inventItemTexOverlay = icon != null ? ResourceCache.Load(icon) as Texture2D : null;
		}

		/// <summary>The slot shows the item's picture and keeps a tooltip with its description.</summary>
		private void AdditionalContentUpdate()
		{
			// With no item, the icon and tooltip are cleared and the slot reads as not loaded.
			if (item == null)
			{
				inventItemTex = null;
				tooltip = null;
				isLoaded = false;
				return;
			}
			inventItemTex = item.GetIcon();
			inventItemTexOverlay = null;
			tooltipContent = new HTMLContent();
			tooltipContent.LayoutMode = ElementLayoutMode.Absolute;
			item.FillDescription(tooltipContent, false, string.Empty);
			tooltip = new TooltipController();
			tooltip.SetHTML(tooltipContent);
			isLoaded = true;
		}

		/// <summary>The item's picture (it may have arrived since) and the tooltip beside the slot.</summary>
		private void UpdateTooltip()
		{
			// The icon can be null at first, so it is fetched again on each update until it
			// arrives.
			if (item != null && inventItemTex == null)
				inventItemTex = item.GetIcon();
			Rect rc = ScreenRect;
			// The tooltip sits to the right of the slot at three widths by two heights. A 40x40
			// slot at (100,50) gives (140,50,120,80).
			tooltipContent.Rect = new Rect(rc.xMax, rc.y, rc.width * 3f, rc.height * 2f);
		}
	}

	public partial class WinSumAnimator
	{
		private int current_sum;

		/// <summary>One step of the counting: the sum moves by step_sum towards the end and is shown.</summary>
		private void UpdateStep()
		{
			// The first step starts from start_sum. Overshooting end_sum, in either direction, is
			// clamped to it.
			if (step == 1)
				current_sum = start_sum;
			current_sum += step_sum;
			if ((step_sum > 0 && current_sum > end_sum) || (step_sum < 0 && current_sum < end_sum))
				current_sum = end_sum;
			if (updateContentDelegate != null)
				updateContentDelegate(current_sum, null);
		}
	}

	internal partial class DoubleSoundPanel
	{
		/// <summary>
		/// The player stakes the win on a button: it wins when the button chosen is the one lit at that moment.
		/// </summary>
		private void OnButtonClick(object sender, ElementEventArgs e)
		{
			// isLocked ignores clicks that arrive while a click is still being handled.
			if (isLocked || !isActive)
				return;
			isLocked = true;
			selectedButton = (ElementButton)sender;
			// The pick wins when left is chosen while the left button is lit (animation_state
			// true), or right while the right one is lit.
			bool win = (selectedButton == leftB) == animation_state;
			World.PlayFx(soundList[cur_sound_index]);
			// The sounds cycle cash, whoo, yeah, horn and then start again.
			cur_sound_index = (cur_sound_index + 1) % soundList.Count;
			// This must come before lighting the chosen button, because turning IsActive off
			// unlights both buttons.
			IsActive = false;
			selectedButton.IsLighting = true;
			if (win)
			{
				if (onWin != null)
					onWin(sender, e);
			}
			else if (onLoose != null)
			{
				onLoose(sender, e);
			}
			isLocked = false;
		}
	}

	public partial class SlotElement
	{
		private void OnSlotTextureLoaded(Object assign, ResourceCallback request)
		{
			_tx_tutDef = assign as Texture2D;
		}

		private void OnSlotGlowTextureLoaded(Object assign, ResourceCallback request)
		{
			_tx_tutHi = assign as Texture2D;
		}

		private void OnElementTextureLoaded(Object assign, ResourceCallback request)
		{
			_tx_Def = assign as Texture2D;
		}

		private void OnHiLightTextureLoaded(Object assign, ResourceCallback request)
		{
			_tx_Hi = assign as Texture2D;
		}
	}

	public partial class PanelBoost
	{
		/// <summary>Whose boosts the panel shows.</summary>
		internal PlayerSide Side
		{
			get { return side; }
			set { side = value; }
		}
	}

	public partial class Window
	{
		/// <summary>The closing effect of the window, when it has one.</summary>
		internal ScreenEffectCurves EffectsOut
		{
			get { return effectsOut; }
		}

		/// <summary>When the closing effect started.</summary>
		internal float EffectsOutStartTime
		{
			get { return effectsOutStartTime; }
			set { effectsOutStartTime = value; }
		}
	}

	public partial class DrawTextureGraphics
	{
		/// <summary>The sound of the element.</summary>
		private string _animationClipName;
	}

	public partial class DrawTextureAnimBgPlaneElement
	{
		/// <summary>The background is a plane of the scene carrying the texture, behind the GUI.</summary>
		private void InitTexture()
		{
			// In editor mode no scene objects are created.
			if (EditorMode)
				return;
			// The GameObject is reused on later calls, but the plane is created again each time.
			if (_backgroundObject == null)
			{
				_backgroundObject = new GameObject("BgPlane_" + _textureName);
				_backgroundMeshFilter = _backgroundObject.AddComponent<MeshFilter>();
				_backgroundMeshRenderer = _backgroundObject.AddComponent<MeshRenderer>();
			}
			Hotspot.Create(out _backgroundPlane, _textureName, _backgroundMeshFilter, _backgroundMeshRenderer, null, null);
		}
	}

	public partial class GroupElement
	{
		private Rect checkedRect;

		/// <summary>When the group moved or changed size, its elements take its new area.</summary>
		private void CheckSizeAndPosition()
		{
			Rect rc = ScreenRect;
			// The elements are updated only when the group's rect changes. Each gets an
			// origin-based rect the size of the group.
			if (rc == checkedRect)
				return;
			checkedRect = rc;
			foreach (ElementBase elem in elements)
				elem.ParentRect = new Rect(0f, 0f, rc.width, rc.height);
		}
	}

	/// <summary>Where the animation prefab of AnimationsGUI is found.</summary>
	internal static class ResourceLocator
	{
		internal static string GetAnimationPrefabPath()
		{
			return "sprite_animation";
		}
	}

	/// <summary>The screen class whose GUI carries the DirectX half-pixel offset: the desktop one.</summary>
	internal static class PlatofrmDependentCoordinate
	{
		internal const EScreenTypes GUIwithDXOffset = EScreenTypes.screendefault;
	}
}
