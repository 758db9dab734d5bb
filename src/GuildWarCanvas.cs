/*
 * Lays out the guild war canvas: a 698 by 349 frame with a tabbed window filling it and a design
 * area inside. Init builds and registers both elements in that order and is called by the
 * constructor. TargetMover is a separate plain holder for a speed (0.5 by default), a target
 * point, a Transform and an EventHandler, with no object or handler by default. The canvas code
 * does not use it.
 */
using System;
using IxtaFen;
using UnityEngine;

    class TargetMover {

        private const float DefaultStep = 0.125f;

        public float m_Speed = 0.5f;
        public Vector3 m_PointTo = new Vector3(0,0,0);
        public Transform m_Object = null;
        public EventHandler m_callback_finish = null;
    }

    public class GuildWarCanvas : IxtaFen.Canvas {
    
        public WindowEx WindowEx;
        public DesignRect DesignRect;

        public GuildWarCanvas() {
            Init();
        }
        
        public void Init()
      {
            Rect = new Rect(0, 0, 698, 349);
            CanvasName = "GuildWar";

            WindowEx = new WindowEx(this);
            WindowEx.ElementName = "WindowEx";
            WindowEx.Rect = new Rect(0, 0, 100, 100);
            WindowEx.LayoutMode = ElementBase.ElementLayoutMode.Relative;
            WindowEx.Text = "WindowEx";
            WindowEx.Color = new Color(1, 1, 1, 1);
            WindowEx.ParentRect = new Rect(484, 301.5f, 698, 349);
            WindowEx.StyleBackground = StyleSkinManager.GetStyle("WindowBackground",WindowEx.StyleBackground);
            WindowEx.StyleFrame = StyleSkinManager.GetStyle("WindowBorderInventory",WindowEx.StyleFrame);
            WindowEx.StyleTitle = StyleSkinManager.GetStyle("windowtitle",WindowEx.StyleTitle);
            WindowEx.StyleButtons = StyleSkinManager.GetStyle("ToggleTabUpper",WindowEx.StyleButtons);
            WindowEx.TitleText = string.Empty;
            // The title is both empty and hidden. The tab buttons go along the top edge in the
            // ToggleTabUpper style, sized by ButtonSize and ButtonPadding.
            WindowEx.ShowTitle = false;
            WindowEx.TitleWidth = 50;
            WindowEx.TitleMarignY = -5.99f;
            WindowEx.TabStyle = IxtaFen.WindowEx.TabSide.Top;
            WindowEx.ButtonPadding = 9;
            WindowEx.ButtonSize = 9.6f;
            WindowEx.WinOverButtonsPxl = 7;
            WindowEx.Rotation = 0;
            WindowEx.HandleClick = false;
            AddElement(element:WindowEx);

            DesignRect = new DesignRect(this);
            DesignRect.ElementName = "DesignRect";
            // DesignRect starts 14.2 down, below the top tabs, and reaches 95.29 (14.2 + 81.09) in
            // height and 98.68 (1.4 + 97.28) in width.
            DesignRect.Rect = new Rect(1.4f, 14.2f, 97.2779388f, 81.08883f);
            DesignRect.LayoutMode = ElementBase.ElementLayoutMode.Relative;
            DesignRect.HandleClick = false;
            AddElement(element:DesignRect);
      }

    }
