/*
 * Draws straight lines in immediate-mode GUI. Each call rotates the GUI matrix around the start
 * point, draws an axis-aligned rect as long as the line, and then rotates back. Colored lines use
 * one cached 1x1 texture, which is stretched over the rect and rewritten only when the color
 * changes. Texture lines either stretch the texture or tile it inside a clipping group.
 */
using UnityEngine;

public static class GuiHelper
{
	public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color)
	{
		GuiHelper.DrawLine(lineStart, lineEnd, color, 1);
	}

	public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color, int thickness)
	{
		// Every colored line shares the cached texture, so it is repainted only when the color
		// differs from the last one. Drawing lines in alternating colors rewrites and uploads it
		// again on each call.
		if (GuiHelper._coloredLineTexture == null || GuiHelper._coloredLineColor != color)
		{
			GuiHelper._coloredLineColor = color;
			if (GuiHelper._coloredLineTexture == null)
			{
				GuiHelper._coloredLineTexture = new Texture2D(1, 1);
			}
			GuiHelper._coloredLineTexture.SetPixel(0, 0, GuiHelper._coloredLineColor);
			GuiHelper._coloredLineTexture.wrapMode = TextureWrapMode.Repeat;
			GuiHelper._coloredLineTexture.Apply();
		}
		GuiHelper.DrawLineStretched(lineStart, lineEnd, GuiHelper._coloredLineTexture, thickness);
	}

	public static void DrawLineStretched(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
	{
		Vector2 direction = lineEnd - lineStart;
		// Converts the slope to degrees. Atan only returns -90 to 90, so leftward lines get 180
		// added below. For example, a direction of (-10, 0) gives atan(-0) = 0 and then 180, which
		// points left.
		float angle = 57.29578f * Mathf.Atan(direction.y / direction.x);
		if (direction.x < 0f)
		{
			angle += 180f;
		}
		if (thickness < 1)
		{
			thickness = 1;
		}
		// thickness / 2 is integer division, so a thickness of 3 gives 1 and the rect spans y-1 to
		// y+2 around the start point.
		int halfThickness = (int)Mathf.Ceil(thickness / 2);
		// The rotation pivots on lineStart and is undone with the negated angle right after
		// drawing, so later GUI calls are not left rotated.
		GUIUtility.RotateAroundPivot(angle, lineStart);
		GUI.DrawTexture(new Rect(lineStart.x, lineStart.y - halfThickness, direction.magnitude, thickness), texture);
		GUIUtility.RotateAroundPivot(-angle, lineStart);
	}

	public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture)
	{
		GuiHelper.DrawLine(lineStart, lineEnd, texture, 1);
	}

	/// <summary>
	/// Uses the same rotation as DrawLineStretched, but repeats the texture at its own pixel size
	/// inside a group the size of the line. The group clips the last row and column of tiles to the
	/// line's bounds.
	/// </summary>
	public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
	{
		Vector2 direction = lineEnd - lineStart;
		float angle = 57.29578f * Mathf.Atan(direction.y / direction.x);
		if (direction.x < 0f)
		{
			angle += 180f;
		}
		if (thickness < 1)
		{
			thickness = 1;
		}
		int halfThickness = (int)Mathf.Ceil(thickness / 2);
		Rect position = new Rect(lineStart.x, lineStart.y - halfThickness, Vector2.Distance(lineStart, lineEnd), thickness);
		GUIUtility.RotateAroundPivot(angle, lineStart);
		GUI.BeginGroup(position);
		int width = Mathf.RoundToInt(position.width);
		int height = Mathf.RoundToInt(position.height);
		for (int i = 0; i < height; i += texture.height)
		{
			for (int j = 0; j < width; j += texture.width)
			{
				GUI.DrawTexture(new Rect(j, i, texture.width, texture.height), texture);
			}
		}
		GUI.EndGroup();
		GUIUtility.RotateAroundPivot(-angle, lineStart);
	}

	/// <summary>
	/// One texture reused by all colored lines and created on first use.
	/// </summary>
	private static Texture2D _coloredLineTexture;

	private static Color _coloredLineColor;
}
