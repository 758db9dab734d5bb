/*
 * Draws a horizontal row of boost cells taken from a character's inventory. Init must run first:
 * it subscribes to both booster-changed events, stores the owner, reads the boost list and calls
 * Relayout. Relayout derives the cell size and the first cell's pixel position, and in Relative
 * mode also a background frame rect. Draw then lays the cells out left to right from that
 * position, or shows a localized message when the list is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	[ElementAttribute]
	public partial class PanelBoost : ElementBase
	{
		private string m_ElementName = "PanelBoost";
		private Character owner;
		private List<PanelItem> myList = new List<PanelItem>();
		private float Gap; //gap btween Boost Cells 
		
		private Box BG;
		private Rect newBGRect = new Rect();
		private bool initFinished = false;
		internal bool showFrame = false;
		internal bool showEmptyLabel = false;
		internal ElementBase.ElementLayoutMode layoutMode = ElementBase.ElementLayoutMode.Relative;
		private Vector2 size = Vector2.zero; //size of cell
		private Vector2 firstCellPos = Vector2.zero;
		internal PlayerSide side = PlayerSide.opponent;	//defines type of boost panel
		private string OutMessage;

		public PanelBoost()
		{
			// Text shown in place of cells when the list is empty and showEmptyLabel is set.
			OutMessage = Locale.GetText (1499);
		}

		public PanelBoost(Canvas parent) 
		{
			OutMessage = Locale.GetText (1499);
			ParentCanvas = parent;
		}
		
		
		private void onChangeUp(object sender, EventArgs e)
		{
			// Replaces the whole list from the inventory and recomputes positions.
			myList = owner.GetInventory().GetBoosts();
			Relayout();
		}
		
		private void UpdatePanelSize()
		{
			if(myList != null && myList.Count > 0)
			{
				// Only the first item's size is read, so every cell is drawn at that size, scaled
				// by World.ScaleCoeff.
				size = myList[0].GetSize();
				size.x *= World.ScaleCoeff.x;
				size.y *= World.ScaleCoeff.y;
			}
		}
		
		internal void Relayout()
		{
			int N = myList.Count;
			// An empty list returns early, leaving the previous size, firstCellPos and BG
			// unchanged.
			if(N == 0)
			{
				return; 
			}
			
			UpdatePanelSize(); 
						
			if(layoutMode == ElementBase.ElementLayoutMode.Relative)
			{
				float Width = 	Utility.CalculatePercentage(size.x*N, World.BaseWindowRect.width);
				float WidthP = 	Utility.CalculatePercentage(size.x, World.BaseWindowRect.width);
				float HeightP = Utility.CalculatePercentage(size.y, World.BaseWindowRect.height);
				float offsetX = Utility.CalculatePercentage(World.BaseWindowRect.x, World.BaseWindowRect.width);
				float offsetY = Utility.CalculatePercentage(World.BaseWindowRect.y, World.BaseWindowRect.height);
				

				// Subtracting the row width from Rect.width and halving it centers the N cells
				// horizontally inside Rect.
				Vector2 startPos = new Vector2(Rect.x + ((Rect.width-Width)/2) + offsetX, Rect.y + offsetY);
				Vector2 bgPos = new Vector2(Rect.x + ((Rect.width-Width)/2) - (WidthP/4) + offsetX, Rect.y - (HeightP/4) + offsetY);
				
				// The frame starts a quarter cell left of and above the row and adds half a cell
				// to width and height, giving a quarter-cell margin on each side; e.g. cell 10,
				// row 40 gives width 45 starting 2.5 to the left.
				newBGRect = new Rect(bgPos.x,bgPos.y,Width + WidthP*0.5f,HeightP + HeightP*0.5f);
				
                if (showFrame)
				{
					BG = new Box();
					BG.LayoutMode = ElementBase.ElementLayoutMode.Relative;
					BG.Style = StyleFactory.GetStyle("WindowFrameSilver", null);
					BG.Rect = newBGRect;
				}
				
				// Converts the percentage start position back to pixels of BaseWindowRect.
				firstCellPos.x = startPos.x*World.BaseWindowRect.width/100;
				firstCellPos.y = startPos.y*World.BaseWindowRect.height/100;
				
            }
            else 
				{
				// Non-relative layouts place the row at the element's own screen position.
				firstCellPos.x = ScreenRect.x;
				firstCellPos.y = ScreenRect.y;
			}
		}
		
		public override string ElementName
		{
			get { return m_ElementName; }
			set { m_ElementName = value; }
		}
		
		public override string ElementType
		{
			get { return "PanelBoost"; }
		}

		public override ElementBase GetNewInstance()
		{
			return new PanelBoost();
		}
				
		public override ElementBase Copy()
		{		
			return new PanelBoost();
		}
		
		public void Init(Character _Char)
		{
			EventHub.MyCharBoosterChanged(onChangeUp);
			EventHub.OpponentCharBoosterChanged(onChangeUp); 
			initFinished = true;
			owner = _Char;
			myList = owner.GetInventory().GetBoosts();
			Relayout();
		}


		public override void Draw()
		{
            // Before Init the panel only runs preprocess and finalize.
            if (!IsVisible || !initFinished)
			{	
				DrawPreproccess();
				DrawFinalize();
            } 
            else 
            {
				DrawPreproccess(true, true);
				if(Event.current.type == EventType.Repaint ) 
				{
					if(myList.Count >0)
					{			
						if(BG != null)
						{
							BG.Draw();
						}
						int i = 0;
						Rect CellRect = new Rect();
						
						// A zero cell size triggers a recompute before drawing.
						if(size.x == 0 || size.y == 0)
						{
							if(World.UseDebugLog)
								Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>  0 ");
							UpdatePanelSize();
							Relayout();
						}
						CellRect.width = size.x;
						CellRect.height = size.y;
						
						foreach( PanelItem C in myList)
						{
							// Each cell is offset by its width plus Gap; with firstCellPos.x 100,
							// width 50 and Gap 0 the cells start at 100, 150 and 200.
							CellRect.x = firstCellPos.x + i*(CellRect.width+Gap);
							CellRect.y = firstCellPos.y;
							i++;								
							C.DrawCell(CellRect);
						}
					}
					else
					{
						if (showEmptyLabel)
							GUI.Label(ScreenRect, OutMessage);
					}
				}
				
				DrawFinalize();
			}
		}

		public override void Delete ()
		{
			EventHub.MyCharBoosterChanged(onChangeUp);
			base.Delete();
		}
		
	}
}
