/*
 * Every frame, including in the editor, moves this object to position, transformed from
 * viewCamera's local space to world space.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIElement : MonoBehaviour
{
	private void Update()
	{
		base.gameObject.transform.position = this.viewCamera.transform.TransformPoint(this.position);
	}

	public Vector2 position;

	public Camera2D viewCamera;
}
