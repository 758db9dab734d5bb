/*
 * Lays out an 800×480 canvas of DesignRect markers: two tall regions at the left and right edges,
 * named for the sticks, and seven 20×20 tutor targets. Init, run by the constructor, sets each
 * marker's Relative rect, turns HandleClick off and registers it with AddElement. Unlike elements
 * on the other canvases, these markers get no text, color, style or ParentRect.
 */
using UnityEngine;
using eTopLeftPoint = IxtaFen.Canvas.ePositionPoint;

public class ScrolledScreenPanel : IxtaFen.Canvas
{
	/// <summary>
	/// Each field holds the instance Init created and added, so other code can read its rect.
	/// </summary>
	public IxtaFen.DesignRect DesignRect_LeftStick;
	public IxtaFen.DesignRect DesignRect_RightStick;
	public IxtaFen.DesignRect tutor_target1;
	public IxtaFen.DesignRect tutor_target2;
	public IxtaFen.DesignRect tutor_target3;
	public IxtaFen.DesignRect tutor_target4;
	public IxtaFen.DesignRect tutor_target5;
	public IxtaFen.DesignRect tutor_target6;
	public IxtaFen.DesignRect tutor_target7;

	public ScrolledScreenPanel ()
	{
		Init();
	}

	public void Init()
	{
		Rect = new Rect(0,0,800,480);
		CanvasName = "ScrolledScreen";

		DesignRect_LeftStick = new IxtaFen.DesignRect(this);
		DesignRect_LeftStick.ElementName = "DesignRect_LeftStick";
		// The left region spans x 1 to 16 and the right spans 84.375 to 99.375. Both are 15 wide
		// and run from y 28.125 to about 99.58, so they nearly mirror each other across the
		// canvas.
		DesignRect_LeftStick.Rect = new Rect(1f, 28.125f, 15, 71.45833f);
		DesignRect_LeftStick.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DesignRect_LeftStick.HandleClick = false;
		AddElement(DesignRect_LeftStick);

		DesignRect_RightStick = new IxtaFen.DesignRect(this);
		DesignRect_RightStick.ElementName = "DesignRect_RightStick";
		DesignRect_RightStick.Rect = new Rect(84.375f, 28.125f, 15, 71.45834f);
		DesignRect_RightStick.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			DesignRect_RightStick.HandleClick = false;
		AddElement(DesignRect_RightStick);

		tutor_target1 = new IxtaFen.DesignRect(this);
		tutor_target1.ElementName = "tutor_target1";
		tutor_target1.Rect = new Rect(37.25f, 36.66667f, 20, 20);
		tutor_target1.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target1.HandleClick = false;
		AddElement(tutor_target1);

		tutor_target2 = new IxtaFen.DesignRect(this);
		tutor_target2.ElementName = "tutor_target2";
		tutor_target2.Rect = new Rect(46f, 43.95833f, 20, 20);
		tutor_target2.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target2.HandleClick = false;
		AddElement(tutor_target2);

		tutor_target3 = new IxtaFen.DesignRect(this);
		tutor_target3.ElementName = "tutor_target3";
		// x is negative, so this target starts 2.8 left of the 0 edge and only 17.2 of its 20
		// width lies inside the range.
		tutor_target3.Rect = new Rect(-2.800011f, 42.70833f, 20, 20);
		tutor_target3.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target3.HandleClick = false;
		AddElement(tutor_target3);

		tutor_target4 = new IxtaFen.DesignRect(this);
		tutor_target4.ElementName = "tutor_target4";
		tutor_target4.Rect = new Rect(18.2f, 37.29167f, 20, 20);
		tutor_target4.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target4.HandleClick = false;
		AddElement(tutor_target4);

		tutor_target5 = new IxtaFen.DesignRect(this);
		tutor_target5.ElementName = "tutor_target5";
		tutor_target5.Rect = new Rect(36.82499f, 62.91667f, 20, 20);
		tutor_target5.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target5.HandleClick = false;
		AddElement(tutor_target5);

		tutor_target6 = new IxtaFen.DesignRect(this);
		tutor_target6.ElementName = "tutor_target6";
		// Targets are numbered, not ordered by position: their y values run 36.67, 43.96, 42.71,
		// 37.29, 62.92, 70 and 17.29.
		tutor_target6.Rect = new Rect(75.125f, 70f, 20, 20);
		tutor_target6.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target6.HandleClick = false;
		AddElement(tutor_target6);

		tutor_target7 = new IxtaFen.DesignRect(this);
		tutor_target7.ElementName = "tutor_target7";
		tutor_target7.Rect = new Rect(67.5f, 17.29167f, 20, 20);
		tutor_target7.LayoutMode = IxtaFen.ElementBase.ElementLayoutMode.Relative;
			tutor_target7.HandleClick = false;
		AddElement(tutor_target7);
	}
}
