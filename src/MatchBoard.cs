/*
 * Builds a six-by-six board of randomly chosen sprites, one child table per column, and swaps two
 * pieces clicked in turn. Each piece has a BoardItem stored in a shared grid indexed by column and
 * index within that column. A swap tweens both pieces and reparents them as each tween ends. Check
 * marks runs of three or more equal names, OnZoomOut removes marked pieces when its counter hits
 * zero, and DropOut hands each touched column's survivors consecutive indices from zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public partial class MatchBoard : MonoBehaviour
{
	#region AllVair
	private UITable elementsTable;
	public UIBaseAtlas atlas;
	/// <summary>
	/// Sprite names a new piece can take; Random.Range(0,6) in CreateElement excludes 6, so it
	/// picks among all six.
	/// </summary>
	List<string> elements;
	
	/// <summary>
	/// First clicked piece of a pending swap; null means the next click starts a selection.
	/// </summary>
	GameObject tempElem;
	/// <summary>
	/// Allocated 8x8 but filled only at 0-5; Check and OnZoomOut stop below 6, while DropOut walks
	/// to the upper bound.
	/// </summary>
	BoardItem[,] elemssssss = new BoardItem[8, 8];
	int noCompl = 0;
	int zoom = 0;
	#endregion
	
	#region MonoBehavior
	
	void Start ()
	{
		elementsTable = transform.GetComponentInChildren<UITable>();
		
		elements = new List<string>();
		elements.Add ("i_agility");
		elements.Add ("i_attack");
		elements.Add ("i_br_heart");
		elements.Add ("i_damage_block");
		elements.Add ("i_defence");
		elements.Add ("i_exper");
		
		for (int i = 0; i < 6; ++i)
		{
			GameObject colTables = new GameObject("Col_"+i);
			colTables.transform.parent = elementsTable.transform;
			colTables.transform.localScale = new Vector3(1, 1, 1);
			
			UITable tbl = colTables.AddComponent<UITable>();
			tbl.columns = 1;
			tbl.sorted = true;
			tbl.direction = UITable.Direction.Up;
			tbl.padding = new Vector2(10, 5);
			tbl.hideInactive = true;
			
			for (int j = 0; j < 6; ++j)
				CreateElement(i, j, tbl);
			
			tbl.Reposition();
		}
	}
	
	void CreateElement(int idx, int idy, UITable tbl)
	{
		GameObject elementObject= new GameObject("Item_"+idx.ToString().PadLeft(2,'0')+"_"+idy.ToString().PadLeft(2,'0'));
		
		elementObject.transform.parent = tbl.transform;
		elementObject.transform.localScale = new Vector3(1, 1, 1);
		
		UISprite _widget = NGUITools.AddWidget<UISprite>(elementObject);
		_widget.atlas = atlas;
		_widget.spriteName = elements[UnityEngine.Random.Range(0,6)]; 
		Debug.LogWarning(_widget.TextureName);
		_widget.transform.localScale = new Vector3(40, 40, 1);

		NGUITools.AddWidgetCollider(elementObject);
		elementObject.collider.isTrigger = false;
		
		UIButtonTween _tween = elementObject.AddComponent<UIButtonTween>();
		// Disabled until the button tween enables and plays it, pulsing the sprite between 40 and
		// 48 units.
		TweenScale _tweenScale = _widget.gameObject.AddComponent<TweenScale>();
		_tween.tweenTarget = _widget.gameObject;
		_tweenScale.from = _widget.transform.localScale;
		_tweenScale.to = _tweenScale.from * 1.2f;
		_tweenScale.duration = 0.5f;
		_tweenScale.style = UITweener.Style.PingPong;
		_tweenScale.enabled = false;
		
		_tween.playDirection = AnimationOrTween.PlayDirection.Forward;
		_tween.ifDisabledOnPlay = AnimationOrTween.ActivateAction.EnableThenPlay;
		
		// Grid slot is [column, index within column], matching the BoardItem position vector.
		BoardItem gi = elementObject.AddComponent<BoardItem>();
		elemssssss[idx, idy] = gi;
		gi.elementName = _widget.spriteName;
		gi.position =  new Vector2(idx, idy);
		
		UIButtonMessage _message = elementObject.AddComponent<UIButtonMessage>();
		_message.target = gameObject;
		_message.functionName = "OnElementClick";
	}
	
	#region OnElementClick
	void OnElementClick(GameObject sender)
	{
		if (tempElem == null)
		{
			tempElem = sender;
			return;
		}
		
		Vector3 pos1 = tempElem.transform.localPosition;
		Vector3 pos2 = sender.transform.localPosition;
		
		// Different columns are different parents, so each target shifts by the gap between column
		// x positions; columns at x 0 and 50 give dif -50.
		if (tempElem.transform.parent.localPosition.x != sender.transform.parent.localPosition.x)
		{
			float dif = tempElem.transform.parent.localPosition.x - sender.transform.parent.localPosition.x;
			
			pos1.x += dif;
			pos2.x -= dif;
		}

		TweenPosition fe1 = TweenPosition.Begin(tempElem.gameObject, 0.5f, pos2);
		TweenPosition fe2 = TweenPosition.Begin(sender.gameObject, 0.5f, pos1);
		fe2.callWhenFinished = fe1.callWhenFinished = "OnEndTweenPosition"; 
		
		BoardItem be1 = tempElem.gameObject.GetComponent<BoardItem>();
		BoardItem be2 = sender.gameObject.GetComponent<BoardItem>();
		
		// Each BoardItem keeps the partner's name, local position and parent for
		// OnEndTweenPosition to apply after the move.
		be1.newName = sender.name;
		be1.newPosition = sender.transform.localPosition;
		be1.newTransform = sender.transform.parent;
		
		be2.newName = tempElem.name;
		be2.newPosition = tempElem.transform.localPosition;
		be2.newTransform = tempElem.transform.parent;

		Vector2 pos = be1.position;
		be1.position = be2.position;
		be2.position = pos;
		
		fe1.eventReceiver = fe2.eventReceiver = gameObject;
		// Reset so both tweens of this swap are counted.
		noCompl = 0;
	}
	
	void OnEndTweenPosition(TweenPosition sender)
	{
		TweenScale _tween2 = sender.gameObject.GetComponentInChildren<TweenScale>();
		
		var bnn = sender.gameObject.GetComponent<BoardItem>();
		Transform trans = sender.transform;

		Debug.LogWarning(trans);
		// Adopts the partner's name, parent and slot, then stops the click pulse and restores its
		// starting scale.
		trans.gameObject.name = (bnn).newName;
		trans.parent = bnn.newTransform;
		trans.localPosition = bnn.newPosition;
		_tween2.enabled = false;
		_tween2.transform.localScale = _tween2.from;
		
		++noCompl;
		
		// Only after both tweens finish is the selection cleared for the next click.
		if (noCompl == 2)
			tempElem = null;
	}

	void Check()
	{
		//horizontal
		var elem = new List<BoardItem>();
		
		// k counts equal neighbouring pairs along the second index, so k >= 2 means three or more
		// in a row; A A A B reaches k = 2 and flushes three items at j = 2.
		for (int i = 0; i < 6; ++i)
		{
			int k = 0;
			var list = new List<BoardItem>();
			for (int j = 0; j < 5; ++j)
			{
				if (elemssssss[i,j] != null && elemssssss[i, j+1] != null &&
					elemssssss[i,j].elementName == elemssssss[i,j+1].elementName)
				{
					// Skips the piece shared by overlapping consecutive pairs.
					if (!list.Contains(elemssssss[i,j]))
						list.Add(elemssssss[i, j]);
					list.Add(elemssssss[i, j+1]);
					++k;
				}
				else
				{
					if (k >= 2)
						list.ForEach(ge => elem.Add(ge));
					
					list.Clear();
					k = 0;
				}
			}
			
			// Flushes a run that reaches the slice's end.
			if (k >= 2)
				list.ForEach(ge => elem.Add(ge));
		}
		
		elem.ForEach(ge => ge.isChecked = true);
		
		//vertical
		elem = new List<BoardItem>();
		
		for (int i = 0; i < 6; ++i)
		{
			int k = 0;
			var list = new List<BoardItem>();
			for (int j = 0; j < 5; ++j)
			{
				if (elemssssss[j,i] != null && elemssssss[j+1, i] != null &&
					elemssssss[j,i].elementName == elemssssss[j+1,i].elementName)
				{
					if (!list.Contains(elemssssss[j,i]))
						list.Add(elemssssss[j, i]);
					list.Add(elemssssss[j+1, i]);
					++k;
				}
				else
				{
					if (k >= 2)
						list.ForEach(ge => elem.Add(ge));
					
					list.Clear();
					k = 0;
				}
			}
			
			if (k >= 2)
				list.ForEach(ge => elem.Add(ge));
		}
		
		elem.ForEach(ge => ge.isChecked = true);
		
		DoZoomOut();
	}
	
	void OnZoomOut(TweenScale sender)
	{
		--zoom;

		// Removal runs only on the call bringing the counter to exactly zero.
		if (zoom == 0)
		{
			var dic = new List<int>();

			for (int i = 0; i < 6; ++i)
			{
				for (int j = 0; j < 6; ++j)
				{
					if (elemssssss[i,j] != null && elemssssss[i, j].isChecked)
					{
						if (!dic.Contains(i))
							dic.Add(i);

						Destroy(elemssssss[i,j].gameObject);
						elemssssss[i,j] = null;
					}
				}
			}

			DropOut(dic);
		}
	}
	#endregion
	
	#region Drop out
	void DropOut(List<int> colList)
	{
		if (colList.Count == 0)
			return;
		
		UITable[] tbls = elementsTable.transform.GetComponentsInChildren<UITable>();
		
		foreach (int item in colList)
		{
			var more = new List<BoardItem>();

			// Collects the column's survivors in index order and empties every slot.
			for (int i = 0; i <= elemssssss.GetUpperBound(1); ++i)
			{
				if (elemssssss[item, i] != null)
					more.Add (elemssssss[item, i]);

				elemssssss[item, i] = null;
			}
			// setPosition gets consecutive indices from 0 and the grid by reference; survivors at
			// 1, 4 and 5 go to 0, 1 and 2.
			int j = 0;
			foreach (var elem in more)
			{
				elem.setPosition(item, j, ref elemssssss);
				++j;
			}
		}
	}
	
	#endregion
	#endregion
}
