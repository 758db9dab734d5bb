/*
 * Drives one draggable tile of a match-three grid held in MatchBoard2.Tiles. A drag farther than
 * 10 units from the press point picks the neighbour in the dominant direction and calls TrySwap.
 * TrySwap keeps the swap only if WouldFormMatch finds a run of three; otherwise it animates both
 * tiles back. Moves are tweens whose finish handler decrements the shared static pendingMoves;
 * after an accepted swap sets it to 2, the second finish clears Selected and sends CallbackMessage
 * to CallbackTarget.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class Tile : MonoBehaviour
{
	/// <summary>
	/// Grid cell indexes, from which TargetPosition derives the resting position.
	/// </summary>
	internal int GridX;
	internal int GridY;
	internal string Kind = string.Empty;
	public bool isChecked;
	internal static Tile Selected;
	internal static GameObject CallbackTarget;
	internal static string CallbackMessage = string.Empty;
	/// <summary>
	/// Tweens still to finish, shared by all tiles.
	/// </summary>
	private static int pendingMoves;
	private Vector3 savedPosition;
	
	/// <summary>
	/// Vector3.zero means no press is recorded.
	/// </summary>
	private Vector3 pressPosition = Vector3.zero;
	private bool isMoving;
	
	
	
	 
	/// <summary>
	/// Set once a drag has triggered a swap attempt, so the rest of that drag and the release are
	/// ignored until OnPress clears it.
	/// </summary>
	private bool dragHandled;

	internal void MoveTo(Vector3 to)
	{
		isMoving = true;
		TweenPosition tweenPosition = TweenPosition.Begin(gameObject, 0.3f, to);
		tweenPosition.eventReceiver = gameObject;
		tweenPosition.callWhenFinished = "OnEndTweenPosition";
	}

	internal Vector3 TargetPosition()
	{
		// Example: origin x 0, tile width 50, spacing 2 and GridX 3 give x = 156; z is the board's
		// own.
		return new Vector3(MatchBoard2.BoardOrigin.x + (MatchBoard2.TileWidth + MatchBoard2.SpacingX) * GridX, MatchBoard2.BoardOrigin.y + (MatchBoard2.TileHeight + MatchBoard2.SpacingY) * GridY, MatchBoard2.BoardOrigin.z);
	}

	 
	private void OnEndTweenPosition (TweenPosition sender)
	{
		Refresh();
		pendingMoves--;
		if (pendingMoves == 0 && CallbackTarget != null && CallbackMessage != string.Empty)
		{
			Selected = null;
			CallbackTarget.SendMessage(CallbackMessage);
		}
		// A count of -2 only clears Selected; reaching it takes two tween ends after the counter
		// was set to 0, as a rejected swap does.
		if (pendingMoves == -2)
		{
			Selected = null;
		}
		isMoving = false;
		// Undoes the trigger mode that OnDrag sets while the tile moves.
		collider.isTrigger = false;
	}

	 
	private void OnEndTweenPositionAndReturn (TweenPosition sender)
	{
		this.MoveTo (TargetPosition ());
	}

	 
	internal static void TrySwap (Tile age1, Tile age2)
	{
		// Only orthogonal neighbours qualify, such as (2,3) with (2,4) but not (3,4); anything
		// else refreshes age1 and clears Selected.
		if (age1 != null && age2 != null && ((age1.GridX == age2.GridX && Mathf.Abs(age1.GridY - age2.GridY) == 1) || (age1.GridY == age2.GridY && Mathf.Abs(age1.GridX - age2.GridX) == 1)))
		{
			if (age1 != null && age2 != null)
			{
				SwapCells (age1, age2);
				// The match test runs on the swapped grid; a rejected pair is swapped again and
				// animated there and back.
				if (!WouldFormMatch (age1, age2))
				{
					SwapCells (age1, age2);
					age1.MoveAndReturn (age2.TargetPosition ());
					age2.MoveAndReturn (age1.TargetPosition ());
					age1.Refresh();
					pendingMoves = 0;
					return;
				}
				age1.MoveTo (age1.TargetPosition ());
				age2.MoveTo (age2.TargetPosition ());
				// Both accepted tweens count down from 2 in OnEndTweenPosition.
				pendingMoves = 2;
				age1.Refresh();
				return;
			}
		}
		age1.Refresh();
		Selected = null;
	}

	 
	/// <summary>
	/// Four scans of up to seven cells each, clamped to the board, count consecutive cells whose
	/// Kind equals a tile's. A gap resets the count, and three in a row returns true. Example:
	/// GridX 1 scans columns 0 to 4.
	/// </summary>
	internal static bool WouldFormMatch (Tile age1, Tile age2)
	{
		int i = Mathf.Clamp(age1.GridX - 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		int num = Mathf.Clamp(age1.GridX + 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		int num2 = 0;
		for (int j = i; j <= num; j++)
		{
			if (MatchBoard2.Tiles[j, age2.GridY] != null && MatchBoard2.Tiles[j, age2.GridY].Kind == age2.Kind)
			{
				num2++;
			} else {
				num2 = 0;
			}
			if (num2 > 2)
			{
				return true;
			}
		}
		i = Mathf.Clamp(age2.GridX - 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		num = Mathf.Clamp(age2.GridX + 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		num2 = 0;
		for (int k = i; k <= num; k++)
		{
			if (MatchBoard2.Tiles[k, age1.GridY] != null && MatchBoard2.Tiles[k, age1.GridY].Kind == age1.Kind)
			{
				num2++;
			} else {
				num2 = 0;
			}
			if (num2 > 2)
			{
				return true;
			}
		}
		i = Mathf.Clamp(age1.GridY - 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		num = Mathf.Clamp(age1.GridY + 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		num2 = 0;
		for (int l = i; l <= num; l++)
		{
			if (MatchBoard2.Tiles[age2.GridX, l] != null && MatchBoard2.Tiles[age2.GridX, l].Kind == age2.Kind)
			{
				num2++;
			} else {
				num2 = 0;
			}
			if (num2 > 2)
			{
				return true;
			}
		}
		i = Mathf.Clamp(age2.GridY - 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		num = Mathf.Clamp(age2.GridY + 3, 0, MatchBoard2.Tiles.GetUpperBound(0));
		num2 = 0;
		for (int m = i; m <= num; m++) {
			if (MatchBoard2.Tiles[age1.GridX, m] != null && MatchBoard2.Tiles[age1.GridX, m].Kind == age1.Kind)
			{
				num2++;
			} else {
				num2 = 0;
			}
			if (num2 > 2)
			{
				return true;
			}
		}
		return false;
	}

	 
	private void OnPress(bool pressed)
	{
		if (pressed)
		{
			// A press records the start point only when none is stored.
			if (pressPosition == Vector3.zero)
			{
				pressPosition = transform.localPosition;
				return;
			}
		} else { 
		// On release, an undragged tile away from its slot snaps back; both drag markers then
		// reset.
		if (!isMoving && !dragHandled && transform.localPosition != TargetPosition())
			{
				this.MoveTo (TargetPosition ());
			}
			dragHandled = false;
			pressPosition = Vector3.zero;
		}
	}

	 
	private void OnDrag(Vector2 delta)
	{
		if (isMoving || dragHandled)
		{
			// While the tile is moving, its collider becomes a trigger.
			collider.isTrigger = true;
			return;
		}
		Vector3 vector = new Vector3(delta.x, delta.y, transform.localPosition.z);
		// Past 10 units from the press, the dominant axis picks the neighbour; at an edge the tile
		// returns to its slot instead.
		if ((pressPosition - transform.localPosition).magnitude > 10f)
		{
			Vector3 rhs = transform.localPosition - pressPosition;
			isMoving = true;
			dragHandled = true;
			Selected = this;
			if (rhs.x > 0f && Mathf.Abs (rhs.x) > Mathf.Abs (rhs.y) && GridX < MatchBoard2.Tiles.GetUpperBound(0))
			{
				TrySwap (Selected, MatchBoard2.Tiles[GridX + 1, GridY]);
				return;
			}
			else if (rhs.x < 0f && Mathf.Abs (rhs.x) > Mathf.Abs(rhs.y) && GridX > 0)
			{
				TrySwap (Selected, MatchBoard2.Tiles[GridX - 1, GridY]);
				return;
			}
			else if (rhs.y > 0f && Mathf.Abs (rhs.y) > Mathf.Abs(rhs.x) && GridY < MatchBoard2.Tiles.GetUpperBound(0))
			{
				TrySwap (Selected, MatchBoard2.Tiles[GridX, GridY + 1]);
				return;
			}
			else if (rhs.y < 0f && Mathf.Abs (rhs.y) > Mathf.Abs(rhs.x) && GridY > 0)
			{
				TrySwap (Selected, MatchBoard2.Tiles[GridX, GridY - 1]);
				return;
			}
			else
			{
				this.MoveTo (TargetPosition ());
			}
		}
		// Below the threshold, the tile follows the drag delta.
		transform.localPosition += vector;
	}
}
