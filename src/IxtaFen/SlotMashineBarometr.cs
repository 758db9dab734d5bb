/*
 * Draws a meter made of a background or tinted glow texture and an arrow that swings back and
 * forth while spinning. The three textures are requested from ResourceLoader with callbacks that
 * set the fields once loading finishes. The arrow's DrawTextureGraphics is created only in the
 * arrow callback, so no arrow is drawn until then. Start and Stop switch the swing, which advances
 * by one step on each Repaint.
 */
#define UTF8_FIX
using UnityEngine;
using System;

namespace IxtaFen
{
  [ElementAttribute]
  public class SlotMashineBarometr: ElementBase
  {
    /// <summary>
    /// name of element
    /// </summary>
    protected string elementName_ = "SlotMashineBarometr";

    private Texture2D texFon;
    private Texture2D texGlow;
    private Texture2D texArrow;
    DrawTextureGraphics texGraph;
    
    public bool IsLighting {
      get {return isLighting;}
      set { isLighting = value;}

    }
    /// <summary>
    /// When true, Draw paints texGlow tinted with lightColor instead of texFon.
    /// </summary>
    bool isLighting = false;

    public Color LightColor {
      get {return lightColor;}
      set { lightColor = value;}
    }
    Color lightColor = Color.white;

    /// <summary>
    /// Passed straight to the arrow graphic, but while the graphic exists Draw overwrites its
    /// rotation with spinCurrentRot on every repaint.
    /// </summary>
    public float ArrowRotation {
      get {return arrowRotation;}
      set { arrowRotation = value; if (texGraph!=null) texGraph.Rotation = value;}
    }
    float arrowRotation = 0;

    #region Properties
    /// <summary>
    /// get/set name of object
    /// </summary>
    public override string ElementName {
      get { return elementName_; }
      set { elementName_ = value; }
    }

    public override string ElementType { 
      get {return "SlotMashineBarometr";}
    }
    #endregion


    public void Start()
    {
      spinState = true;
    }

    /// <summary>
    /// Resets the arrow to 0 degrees; spinSpeedStep keeps its sign, so the next swing may start in
    /// either direction.
    /// </summary>
    public void Stop()
    {
      spinState = false;
      spinCurrentRot = 0;
    }



    /// <summary>
    /// default constructor
    /// </summary>
    public SlotMashineBarometr()
    {
      HandleClick = false;
      InitTexttures();
    }
    
    /// <summary>
    /// constructor with parent
    /// </summary>
    /// <param name="parent"></param>
    public SlotMashineBarometr(Canvas parentCanvas)
    {
      HandleClick = false;
      InitTexttures();
      ParentCanvas = parentCanvas;
    }
    
    /// <summary>
    /// copy constructor
    /// </summary>
    /// <param name="original"></param>
    public SlotMashineBarometr(SlotMashineBarometr original):
    base(original)
    {
      HandleClick = false;
      InitTexttures();
    }


    /// <summary>
    /// Each field takes Load's return value now and is set again by its matching callback when that
    /// callback runs.
    /// </summary>
    void InitTexttures()
    {
      LoadRequest param = new LoadRequest(new LoadCallback(OnGetFon), null);
      texFon = (Texture2D)ResourceLoader.Load("slot_m_met", param);
      param = new LoadRequest(new LoadCallback(OnGetGlow), null);
      texGlow = (Texture2D)ResourceLoader.Load("slot_m_met_glow", param);
      param = new LoadRequest(new LoadCallback(OnGetArrow), null);
      texArrow = (Texture2D)ResourceLoader.Load("slot_m_arrow", param);
    }

    void OnGetFon(UnityEngine.Object assign, LoadRequest wd)
    {
      texFon = (Texture2D)assign;
    }
    
    void OnGetGlow(UnityEngine.Object assign, LoadRequest wd)
    {
      texGlow = (Texture2D)assign;
    }

    /// <summary>
    /// Builds the arrow graphic with the element's screen rect as it is at load time; this class
    /// does not update that rect later.
    /// </summary>
    void OnGetArrow(UnityEngine.Object assign, LoadRequest wd)
    {
      texArrow = (Texture2D)assign;
      texGraph = new DrawTextureGraphics();
      texGraph.LayoutMode = ElementLayoutMode.Absolute;
      texGraph.Rect = ScreenRect;
      texGraph.Texture = texArrow;
      texGraph.WithPreprocess = true;
    }


    /// <summary>
    /// draw composite element
    /// </summary>
    public override void Draw()
    {
      // Everything, including the arrow's swing, advances only on Repaint events, so the swing
      // speed depends on the repaint rate.
      if (Event.current.type != EventType.Repaint) return;
      if (!IsVisible) { 
        DrawPreproccess();
        DrawFinalize();
        return;
      }
      if (isLighting)
      {
        if (texGlow!=null)
        {
          GUI.color = lightColor;
          GUI.DrawTexture(ScreenRect, texGlow);
          GUI.color = Color.white;
        }
      }else
      {
        if (texFon!=null) 
          Graphics.DrawTexture(ScreenRect, texFon);
      }

      if (texGraph!=null)
      {
        if (spinState)
        {
          // Reverses direction once past ±30; the check runs before the step, so the arrow
          // overshoots to 32 or -32 before turning back. Example: at 30 the step still adds 2,
          // giving 32, and the next repaint flips the step to -2.
          if (spinCurrentRot>maxRotDir1||spinCurrentRot< maxRotDir_1)
            spinSpeedStep*= -1;
          spinCurrentRot+=spinSpeedStep;
        }
        
        texGraph.Rotation = spinCurrentRot;
        texGraph.Draw();
      }
    }

    /// <summary>
    /// Swing state: the current angle, the limits in degrees and the step added per repaint.
    /// </summary>
    float spinCurrentRot = 0;
    float maxRotDir1 = 30;
    float maxRotDir_1 = -30;
    float spinSpeedStep = 2;
    bool spinState = false;

    
    /// <summary>
    /// make new element and return it
    /// </summary>
    /// <returns>new element</returns>
    public override ElementBase GetNewInstance()
    {
      return new SlotMashineBarometr();
    }

    /// <summary>
    /// make copy of element and return it
    /// </summary>
    /// <returns>copied element</returns>
    public override ElementBase Copy()
    {
      return new SlotMashineBarometr(this);
    }
    


    /// <summary>
    /// destroy object
    /// </summary>
    public override void Delete()
    {
      if (texGraph!=null) texGraph.Delete();
      texGlow = null;
      texFon = null;
      base.Delete();
    }
  }
}
