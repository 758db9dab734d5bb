/*
 * Draws a three-reel slot machine: the element's rect is split into three equal columns, each
 * holding a ScrollSpinElement built from the eight symbol textures. The reels are created whenever
 * the rect is recalculated. Every method except Stop first checks that all three exist. Draw,
 * Update and SpinAll forward to the reels from left to right, Stop targets a single reel with an
 * index, a skip count and a callback, and IsStoped reports whether all reels have come to rest.
 */
#define UTF8_FIX
using UnityEngine;
using System.Collections.Generic;

namespace IxtaFen
{
  [ElementAttribute]
  public class SlotMashineTape: ElementBase
  {
    /// <summary>
    /// name of element
    /// </summary>
    protected string elementName_ = "SlotMashineTape";

    private Rect spin1ScreenRect;
    private Rect spin2ScreenRect;
    private Rect spin3ScreenRect;

    private Vector2 texSize;

    /// <summary>
    /// Names of the symbol textures given to every reel, in this order.
    /// </summary>
    internal static List<string> symbolNames = new List<string>()
    {
      "slot_artifact",
      "slot_shroom",
      "slot_coin",
      "slot_clover",
      "slot_horseshoe",
      "slot_eye",
      "slot_minion",
      "slot_shovel"
    };
    
    ScrollSpinElement spin1;
    ScrollSpinElement spin2;
    ScrollSpinElement spin3;
    

    #region Properties
    /// <summary>
    /// get/set name of object
    /// </summary>
    public override string ElementName {
      get { return elementName_; }
      set { elementName_ = value; }
    }

    public override string ElementType { 
      get {return "SlotMashineTape";}
    }
    #endregion

    /// <summary>
    /// default constructor
    /// </summary>
    public SlotMashineTape()
    {
      HandleClick = false;
    }
    
    /// <summary>
    /// constructor with parent
    /// </summary>
    /// <param name="parent"></param>
    public SlotMashineTape(Canvas parentCanvas)
    {
      HandleClick = false;
      ParentCanvas = parentCanvas;
    }
    
    /// <summary>
    /// copy constructor
    /// </summary>
    /// <param name="original"></param>
    public SlotMashineTape(SlotMashineTape original):
    base(original)
    {
      HandleClick = false;
    }
    
    /// <summary>
    /// Calculates the element rect.
    /// </summary>
    protected override void DoCalculateElementRect()
    {
      CalculateItemRects();

    }

    /// <summary>
    /// Each reel gets a third of the width and the full height, and a symbol texture is a third of
    /// the width by a third of the height. Example: a 300 by 270 rect gives reels at x, x+100 and
    /// x+200, each 100 wide, with 100 by 90 symbols.
    /// </summary>
    void CalculateItemRects()
    {
      Rect r = ScreenRect;
      float halfW = (float)r.width/3;
      float halfH = (float)r.height/3;
      spin1ScreenRect = new Rect(r.x, r.y, halfW, r.height);
      spin2ScreenRect = new Rect(r.x+halfW, r.y, halfW, r.height);
      spin3ScreenRect = new Rect(r.x+2*halfW, r.y, halfW, r.height);
      texSize = new Vector2(halfW, halfH);

      // Reels are recreated with the new rects, so new reel objects replace any reels that were
      // spinning.
      InitTextures();
    }

    

    public void InitTextures()
    {
      List<string> pngList = new List<string>();
      // Copies exactly the first eight names, which is the full size of symbolNames.
      for (int idx =0; idx<8; idx++)
      {
        pngList.Add(symbolNames[idx]);
      }


      spin1 = new ScrollSpinElement();
      spin1.leftSpin = null;
      spin1.ElementName = "spin1";
      spin1.LayoutMode = ElementLayoutMode.Absolute;
      spin1.Rect = spin1ScreenRect;
      spin1.InitTextures(pngList, texSize);
      
      
      spin2 = new ScrollSpinElement();
      // Each reel gets the reel to its left as leftSpin, chaining spin3 to spin2 to spin1; spin1
      // has none.
      spin2.leftSpin = spin1;
      spin2.ElementName = "spin2";
      spin2.LayoutMode = ElementLayoutMode.Absolute;
      spin2.Rect = spin2ScreenRect;
      spin2.InitTextures(pngList, texSize);
      
      spin3 = new ScrollSpinElement();
      spin3.leftSpin = spin2;
      spin3.ElementName = "spin3";
      spin3.LayoutMode = ElementLayoutMode.Absolute;
      spin3.Rect = spin3ScreenRect;
      spin3.InitTextures(pngList, texSize);
      
      

    }


    /// <summary>
    /// draw composite element
    /// </summary>
    public override void Draw()
    {

      if (!IsVisible) { 
        DrawPreproccess();
        DrawFinalize();
        return;
      }
      DrawPreproccess(true, true);


      if (spin1!=null && spin2!=null && spin3!=null)
      {
        spin1.Draw();
        spin2.Draw();
        spin3.Draw();
      }
      
      DrawFinalize();
    }
    
    internal void Update()
    {
      if (spin1!=null && spin2!=null && spin3!=null)
      {

        spin1.Update();
        spin2.Update();
        spin3.Update();
      }
    }


    public void SpinAll()
    {
      if (spin1!=null && spin2!=null && spin3!=null)
      {

      spin1.Play();
      spin2.Play();
      spin3.Play();
      }
    }

    public void Stop(int slot_idx, int stop_index, int skip_count, ClickEventDelegate stop_delegat)
    {
      // slot_idx is 1-based; values other than 1, 2 or 3 are ignored.
      switch (slot_idx)
      {
        case 1:
          spin1.Stop(stop_index, skip_count, stop_delegat);
          break;
        case 2:
          spin2.Stop(stop_index, skip_count, stop_delegat);
          break;
        case 3:
          spin3.Stop(stop_index, skip_count, stop_delegat);
          break;
      }
    }

    public bool IsStoped()
    {
      // Reports stopped when the reels have not been built yet, or when all three have stopped.
      if (spin1==null || spin2==null ||spin3==null) return true;
      if (spin1.IsStoped && spin2.IsStoped && spin3.IsStoped) return true;
      return false;

    }
    
    /// <summary>
    /// make new element and return it
    /// </summary>
    /// <returns>new element</returns>
    public override ElementBase GetNewInstance()
    {
      return new SlotMashineTape();
    }

    /// <summary>
    /// make copy of element and return it
    /// </summary>
    /// <returns>copied element</returns>
    public override ElementBase Copy()
    {
      return new SlotMashineTape(this);
    }
    


    /// <summary>
    /// destroy object
    /// </summary>
    public override void Delete()
    {
      if (spin1!=null) spin1.Delete();
      if (spin2!=null) spin2.Delete();
      if (spin3!=null) spin3.Delete();
      base.Delete();
    }
  }
}
