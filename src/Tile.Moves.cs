using UnityEngine;

public partial class Tile
{
	/// <summary>The tile is marked as part of a match (Check clears the marks first).</summary>
	internal void Refresh()
	{
		isChecked = true;
	}

	/// <summary>Two tiles trade their cells on the board.</summary>
	internal static void SwapCells(Tile a, Tile b)
	{
		// The grid fields are swapped first, then each tile is written into its new board cell.
		int x = a.GridX;
		int y = a.GridY;
		a.GridX = b.GridX;
		a.GridY = b.GridY;
		b.GridX = x;
		b.GridY = y;
		MatchBoard2.Tiles[a.GridX, a.GridY] = a;
		MatchBoard2.Tiles[b.GridX, b.GridY] = b;
	}

	/// <summary>Moves there and back again (a swap that makes no match).</summary>
	internal void MoveAndReturn(Vector3 to)
	{
		isMoving = true;
		// A 0.3 second tween. When it ends, the tile goes back to its own cell.
		TweenPosition tweenPosition = TweenPosition.Begin(gameObject, 0.3f, to);
		tweenPosition.eventReceiver = gameObject;
		tweenPosition.callWhenFinished = "OnEndTweenPositionAndReturn";
	}

	/// <summary>A tap: the first tile tapped is picked, the second is swapped with it.</summary>
	internal void Select()
	{
		// Taps are ignored during a move. Tapping the picked tile again unpicks it.
		if (isMoving)
		{
			return;
		}
		if (Selected == null)
		{
			Selected = this;
			return;
		}
		if (Selected == this)
		{
			Selected = null;
			return;
		}
		TrySwap(Selected, this);
	}
}
