/*
 * A grid cell that writes itself into a shared 2D array at (x, y) and moves vertically to local y
 * = y*50, for example y = 3 gives 150.
 */
using UnityEngine;

public class BoardItem : MonoBehaviour
{
	public int gridX;
	public int gridY;
	public Vector2 position;
	public string newName;
	public Vector3 newPosition;
	public Transform newTransform;
	public bool isChecked;
	public string elementName;
	
	public void setPosition(int x, int y, ref BoardItem[,] array)
	{
		array[x, y] = this;

		gridX = x;
		gridY = y;
		
		// Only the local y changes and x keeps its value. The 0.3-second tween runs only when the
		// cell is not already at the target.
		Vector3 newPosition = transform.localPosition;
		newPosition.y = y*50;
		
		if (transform.localPosition != newPosition)
		{
			TweenPosition tween = TweenPosition.Begin(gameObject, 0.3f, newPosition);
			tween.style = UITweener.Style.Once;
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "OnEndTweenPosition";
		}
		else
			transform.localPosition = newPosition;
	}

	void OnEndTweenPosition(TweenPosition sender)
	{
	}
}
