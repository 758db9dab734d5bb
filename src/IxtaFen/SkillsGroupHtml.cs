/*
 * Shows a group of skills, each with an icon, an optional title and a value, by building a markup
 * string for an HTMLContent object and painting coloured bonus labels over it. AddSkill,
 * AddSkillEx, RemoveSkill and SetSkillValue keep the display order in drawSkills in step with the
 * per-skill dictionaries, and they set resizeContent_. Draw rebuilds the markup only during a
 * Layout event while that flag is set, and then lets content_ draw it. After content_ lays out,
 * its OnRecalcContent callback runs RecalcLinkRects, which turns the laid-out tags into bonus
 * rectangles. Draw paints those rectangles during Repaint, and only for the TableTop orientation.
 */
#define UTF8_FIX
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxtaFen
{
  [ElementAttribute]
  public class SkillsGroupHtml: ElementBase
  {

    /// <summary>
    /// name of element
    /// </summary>
    private string elementName_ = "SkillsGroupHtml";
    
    /// <summary>
    /// base orientation
    /// </summary>
    private GroupLayout orintationPanel_ = GroupLayout.TableTop;

    /// <summary>
    /// base values to draw
    /// </summary>
    private Dictionary<SkillKind,string> skillNameValue = new Dictionary<SkillKind, string>();
    /// <summary>
    /// Holds several values per skill, filled by AddSkillEx; only the TableLeft orientation with
    /// ListLayout.extention reads it, one column per list entry.
    /// </summary>
    private Dictionary<SkillKind,List<string>> skillNameMultyValue = new Dictionary<SkillKind, List<string>>();
    /// <summary>
    /// Holds the bonus text and colour per skill, painted as overlays at the rectangles that
    /// RecalcLinkRects computes.
    /// </summary>
    private Dictionary<SkillKind,BonusInfo> skillBonusValue = new Dictionary<SkillKind, BonusInfo>();

    /// <summary>
    /// rectangles of buble
    /// </summary>
    private Dictionary<SkillKind, Rect> skillsBubleBonus;

    /// <summary>
    /// indicates whether skill titles are drawn
    /// </summary>
    private bool drawTitle_ = true;
    
    /// <summary>
    /// list for draw
    /// </summary>
    private ArrayList drawSkills = new ArrayList();
    
    
    /// <summary>
    /// style items of element
    /// </summary>
    private GUIStyle titleStyle_ = null;
    
    private GUIStyle valueStyle_ = null;
    private GUIStyle drawTextStyle_ = null;
    /// <summary>
    /// Does the markup layout and drawing; FindColors creates it, so every constructor gets its own
    /// instance.
    /// </summary>
    private HTMLContent content_ = null;
    /// <summary>
    /// Marks that the markup must be rebuilt; it starts true so the first Layout event generates
    /// content.
    /// </summary>
    private bool resizeContent_ = true;
    private IconSize skillIconSize = IconSize.midle;
    private Alignment valAllignment = Alignment.center;
    private Alignment titleAllignment = Alignment.center;
    public bool WhithFade = true;
    private float customWidth_;
    private float customHeight_;
    private string fontStr_ = string.Empty;
    /// <summary>
    /// Sets the title column width as a percentage in the TableLeft layouts when it is greater than
    /// zero; otherwise the measured title width is used.
    /// </summary>
    private float customWidthPercent_;
    /// <summary>
    /// Sets the value column width as a percentage in TableLeft with ListLayout.left when it is
    /// non-zero.
    /// </summary>
    private float customWidthVal;
    /// <summary>
    /// Chooses between the two TableLeft variants; the other orientations do not read it.
    /// </summary>
    internal ListLayout layoutMode;
    
    /// <summary>
    /// The string is inserted as is in front of "text=" inside the text tags, so a non-empty value
    /// needs its own trailing separator. The setter does not set resizeContent_, so a new font
    /// shows only after the next rebuild.
    /// </summary>
    public string FontStr
    {
      set
      {
        fontStr_ = value;
      }
    }
    
    /// <summary>
    /// Any assignment, including false, only marks the markup for rebuilding.
    /// </summary>
    public bool Regen
    {
      set
      {
        resizeContent_ = true;
      }
    }
    
    
    /// <summary>
    /// Reads and writes customWidthPercent_, not customWidth_.
    /// </summary>
    public float CustomWidth
    {
      get 
      {
        return customWidthPercent_;
      }
      set 
      {
        customWidthPercent_ = value;
      }
    }
    
    public float CustomWidthVal
    {
      get 
      {
        return customWidthVal;
      }
      set
      {
        customWidthVal = value;
      }
    }

    #region Properties
    /// <summary>
    /// get/set name of object
    /// </summary>
    public override string ElementName {
      get { return elementName_; }
      set { elementName_ = value; }
    }

    /// <summary>
    /// Returns a fixed type name that does not depend on ElementName.
    /// </summary>
    public override string ElementType { 
      get {return "SkillsGroupHtml";}
    }

    /// <summary>
    /// Option which shows skill titles
    /// </summary>
    public bool ShowTitle {
      get { return drawTitle_;}
      set { drawTitle_ = value; resizeContent_ = true;}
    }
    
    public Alignment ValueAlligment {
      get { return valAllignment;}
      set { valAllignment = value; resizeContent_ = true;}
    }
    
    public Alignment NameAlligment {
      get { return titleAllignment;}
      set { titleAllignment = value; resizeContent_ = true;}
    }

    /// <summary>
    /// style of title
    /// </summary>
    public GUIStyle TitleStyle {
      get { return titleStyle_; }
      set { titleStyle_ = value; resizeContent_ = true;}
    }

    /// <summary>
    /// style of value
    /// </summary>
    public GUIStyle ValueStyle {
      get { return valueStyle_; }
      set { valueStyle_ = value; resizeContent_ = true;}
    }
    
    /// <summary>
    /// size of skill icons
    /// </summary>
    public IconSize IconSize {
      get { return skillIconSize; }
      set { skillIconSize = value; resizeContent_ = true;}
    }
    
    /// <summary>
    /// orientation of element
    /// </summary>
    public GroupLayout Orientation { 
      get { return orintationPanel_; }
      set { orintationPanel_ = value; resizeContent_ = true;}
    }
    #endregion

    /// <summary>
    /// default constructor
    /// </summary>
    public SkillsGroupHtml()
    {
      // Runs the same setup as every other constructor: a new content_, default styles and, in
      // editor mode, sample skills.
      FindColors();
    }
    
    /// <summary>
    /// constructor with parent
    /// </summary>
    /// <param name="parent"></param>
    public SkillsGroupHtml(Canvas parentCanvas)
    {
      

      FindColors();
    }
    
    /// <summary>
    /// copy constructor
    /// </summary>
    /// <param name="original"></param>
    public SkillsGroupHtml(SkillsGroupHtml original):
    base(original)
    {
      
      // FindColors runs first so the copy gets its own content_ and callback. The field copies
      // below then replace the default styles and the editor sample skills.
      FindColors();
      Style = original.Style;
      titleStyle_ = original.titleStyle_;
      valueStyle_ = original.valueStyle_;
      orintationPanel_ = original.orintationPanel_;
      layoutMode = original.layoutMode;
      drawTitle_ = original.drawTitle_;
      skillIconSize = original.skillIconSize;
      valAllignment = original.valAllignment;
      titleAllignment = original.titleAllignment;
      WhithFade = original.WhithFade;
      fontStr_ = original.fontStr_;
      customWidthPercent_ = original.customWidthPercent_;
      customWidthVal = original.customWidthVal;
      // These are new containers, but the List<string> values in skillNameMultyValue are still
      // shared with the original.
      drawSkills = new ArrayList(original.drawSkills);
      skillNameValue = new Dictionary<SkillKind, string>(original.skillNameValue);
      skillNameMultyValue = new Dictionary<SkillKind, List<string>>(original.skillNameMultyValue);
      skillBonusValue = new Dictionary<SkillKind, BonusInfo>(original.skillBonusValue);
    }
    
    void FindColors()
    {
      content_ = new HTMLContent();
      content_.UseAlphaInLayout = true;
      content_.LayoutMode = ElementLayoutMode.Absolute;
      // Makes content_ call RecalcLinkRects once layout is done, so the bonus rectangles follow
      // the newly generated markup.
      content_.OnRecalcContent = ClickEventDelegat;
      
      HandleClick = false;
      
      valueStyle_ = StyleFactory.GetCloneStyle("label");
      Style = StyleFactory.GetCloneStyle("label");
      titleStyle_ = StyleFactory.GetCloneStyle("label");
      drawTextStyle_ = StyleFactory.GetCloneStyle("SkillAddBaloonEx", drawTextStyle_);
      
      drawSkills = new ArrayList();
      // Fills in sample skills so the element shows something when it is edited.
      if (EditorMode)
      {
        AddSkill(SkillKind.attack, "0 + 10");
        AddSkill(SkillKind.defence, "0 + 55");
        AddSkill(SkillKind.agility, "345");
        AddSkill(SkillKind.health, "14");
        AddSkill(SkillKind.luck, "12 + 3");
      }
    }
    
    /// <summary>
    /// Measures each listed skill's label in titleStyle_, scales the widest by 1.2 and adds the
    /// horizontal margins. For example, labels 50 and 80 wide with margins 4 and 4 give 80*1.2+8 =
    /// 104. With no skills the result is just the margins.
    /// </summary>
    float CalculateTitleWidth()
    {
      float maxStrWidth = 0f;
      foreach (SkillKind sk in drawSkills)
      {
        string name = World.GetStatLabel(sk);
        Vector2 size = titleStyle_.CalcScreenSize(titleStyle_.CalcSize(new GUIContent(name)));
        float curStrWidth = size.x*1.2f;
        if (maxStrWidth < curStrWidth) maxStrWidth = curStrWidth;
      }
      maxStrWidth+=titleStyle_.margin.left+titleStyle_.margin.right;
      return maxStrWidth;
    }
    
    /// <summary>
    /// generate content on html format
    /// </summary>
    public void GenerateContent()
    {
      content_.WhithFade = WhithFade;
      // Turns the value alignment into a markup tag, with center as the default for any other
      // value.
      string alignStr = "<c>";
      switch (valAllignment) {
        case Alignment.left:
          alignStr = "<l>";
          break;
        case Alignment.right:
          alignStr = "<r>";
          break;
      }
      
      string strAligment22 = "<c>";
      switch (titleAllignment) {
        case Alignment.left:
          strAligment22 = "<l>";
          break;
        case Alignment.right:
          strAligment22 = "<r>";
          break;
      }
      
      string content = "";
      float maxStrWidth = CalculateTitleWidth();
      string widthMultipl = string.Empty;
      // A non-zero customWidth_ replaces the measured title width and adds a height attribute to
      // the title cells.
      if (customWidth_!=0)
      {
        maxStrWidth = customWidth_;
        widthMultipl = ";height="+customHeight_;
      }
      // Each column has an icon row, a value row and, when titles are shown, a title row. hh
      // splits 100% among them: about 33.3% with titles, 50% without.
      int rows = 2+(drawTitle_?1:0);
      float hh = 100f/(rows);
      // Icon column width in percent: with 4 skills, 100/4+1 = 26. With no skills this is float
      // division by zero and gives Infinity rather than an exception.
      float ww = (100f/(drawSkills.Count))+1;
      switch (orintationPanel_)
      {
        case GroupLayout.TableLeft:
          // One row per skill, laid out as icon, then title, then value, from left to right.
          if (layoutMode == ListLayout.left)
          {
            string sizeStr = string.Empty;
            if (customWidthVal != 0)
            {
              sizeStr = "width="+customWidthVal+"%;";
            }
            content+="<v height=100%;width=100%>";
            for (int idx =0; idx<drawSkills.Count; idx++)
            {
              SkillKind sk = (SkillKind)drawSkills[idx];
              content+="<h width=100%>";
              content+="<v style="+Style.name+";width="+ww+"%><f><i src="+TextureManager.GetTexture(sk, skillIconSize)+"><f></v>";
              string titleWidth = maxStrWidth.ToString();
              if (drawTitle_)
              {
                // A positive CustomWidth gives the title a percentage width; otherwise the
                // measured pixel width is used.
                titleWidth = CustomWidth > 0 ? CustomWidth.ToString()+"%":maxStrWidth.ToString();
                content+="<v style="+titleStyle_.name+widthMultipl+";width="+titleWidth+";widthgroup=w1><f>"+strAligment22+"<t "+fontStr_+"text="+World.GetStatLabel(sk)+"><f></v>";
              } 

              // Every listed skill needs an entry in skillNameValue, so it must have been added
              // with AddSkill; otherwise the indexer throws KeyNotFoundException.
              content+="<v expwidth=true;"+sizeStr+";style="+valueStyle_.name+"><f>"+alignStr+"<t name="+sk.ToString()+";"+fontStr_+"text="+skillNameValue[sk]+"><f></v>";
              content+="</h>";
            }
            content+="</v>";
          } else if (layoutMode == ListLayout.extention)
          {
            // Same row structure, but the icon is given 1% width and the value is split into one
            // cell per entry in skillNameMultyValue.
            content += "<v height=100%;width=100%>";
            for (int idx = 0; idx < drawSkills.Count; idx++)
            {
              SkillKind sk = (SkillKind)drawSkills[idx];
              content += "<h width=100%>";
              content += "<v style=" + Style.name + ";width=" + 1 + "%><f><i src=" + TextureManager.GetTexture(sk, skillIconSize) + "><f></v>";
              string titleWidth = String.Empty;
              if (drawTitle_)
              {
                // maxStrWidth is overwritten here, so the value split below uses CustomWidth when
                // it is set.
                maxStrWidth = CustomWidth > 0 ? CustomWidth : maxStrWidth;
                titleWidth = maxStrWidth.ToString();
                if (CustomWidth > 0) titleWidth += "%";
                content += "<v style=" + titleStyle_.name + widthMultipl + ";width=" + titleWidth + ";widthgroup=w1><f>" + strAligment22 + "<t " + fontStr_ + "text=" + World.GetStatLabel(sk) + "><f></v>";
              }
              // Shares what is left after the title width and a 10% reserve among the values: with
              // CustomWidth 30 and 3 values, (100-30-10)/3 = 20% each. The skill must have been
              // added with AddSkillEx, and an empty list divides by zero.
              float ww2 = (100f - maxStrWidth - 10f) / skillNameMultyValue[sk].Count;
              // Value cells in this mode get no alignment tag.
              alignStr = string.Empty;
              for (int vIdx = 0; vIdx < skillNameMultyValue[sk].Count; vIdx++)
              {
                content += "<v width=" + ww2 + "%;style=" + valueStyle_.name + "><f>" + alignStr + "<t name=" + sk.ToString() + ";" + fontStr_ + "text=" + skillNameMultyValue[sk][vIdx] + "><f></v>";
              }
              content += "</h>";
            }
            content += "</v>";
          }
          break;
        
        // Mirrors TableLeft: each row holds value, title, then icon, from left to right.
        case GroupLayout.TableRight:
          content += "<v height=100%>";
          for (int idx = 0; idx < drawSkills.Count; idx++)
          {
            SkillKind sk = (SkillKind)drawSkills[idx];
            content += "<h>";
            content += "<v style=" + valueStyle_.name + "><f><h>" + alignStr + "<t name=" + sk.ToString() + ";" + fontStr_ + "text=" + skillNameValue[sk] + "></h><f></v>";
            if (drawTitle_)
            {
              content += "<v style=" + titleStyle_.name + ";width=" + maxStrWidth + ";widthgroup=w1><f>" + strAligment22 + "<t " + fontStr_ + "text=" + World.GetStatLabel(sk) + "><f></v>";
            }
            content += "<v style=" + Style.name + ";width="+ww+"%><f><i src=" + TextureManager.GetTexture(sk, skillIconSize) + "><f></v>";
            content += "</h>";
          }
          content += "</v>";
          break;
        
        // One column per skill with icon, optional title and value stacked from the top. The value
        // cell is a vertical tag named after the skill, and that name is what RecalcLinkRects
        // parses to place bonus labels.
        case GroupLayout.TableTop:
          content += "<h>";
          for (int idx = 0; idx < drawSkills.Count; idx++)
          {
            SkillKind sk = (SkillKind)drawSkills[idx];
            content += "<v>";
            content += "<h style=" + Style.name + ";height=" + hh + "%><f><i src=" + TextureManager.GetTexture(sk, skillIconSize) + "><f></h>";
            if (drawTitle_)
            {
              content += "<h style=" + titleStyle_.name + ";height="+hh+"%><v><f><t " + fontStr_ + " text=" + World.GetStatLabel(sk) + "><f></v></h>";
            }
            content += "<v name=" + sk.ToString() + "; style=" + valueStyle_.name + ";height="+hh+"%><f>" + alignStr + "<t name=" + sk.ToString() + ";text=" + skillNameValue[sk] + "><f></v>";
            content += "</v>";
          }
          content += "</h>";
          break;
        
        case GroupLayout.TableBottom:
          // Same as TableTop but stacked from the bottom: value, title, then icon.
          content += "<v height=100%><h>";
          for (int idx = 0; idx < drawSkills.Count; idx++)
          {
            SkillKind sk = (SkillKind)drawSkills[idx];
            content += "<v>";
            content += "<h style=" + valueStyle_.name + ";height="+hh+"%><v><f><h>" + alignStr + "<t name=" + sk.ToString() + ";text=" + skillNameValue[sk] + "></h><f></v></h>";
            if (drawTitle_)
            {
              content += "<h style=" + titleStyle_.name + ";height="+hh+"%><v><f><t " + fontStr_ + "text=" + World.GetStatLabel(sk) + "><f></v></h>";
            }
            content += "<h style=" + Style.name + ";height="+hh+"%><v><f><i src=" + TextureManager.GetTexture(sk, skillIconSize) + "><f></v></h>";
            content += "</v>";
          }
          content += "</h></v>";
          break;
        
        // Icon and value cells alternate along one row, with no titles.
        case GroupLayout.Line:
          content += "<v height=100%><h>";
          for (int idx = 0; idx < drawSkills.Count; idx++)
          {
            SkillKind sk = (SkillKind)drawSkills[idx];
            content += "<v><h style=" + Style.name + "><f><v><f><i src=" + TextureManager.GetTexture(sk, skillIconSize) + "><f></v><f></h></v>";
            content += "<v><h style=" + valueStyle_.name + "><f><v><f><h><t name=" + sk.ToString() + ";text=" + skillNameValue[sk] + "></h><f></v><f></h></v>";
          }
          content += "</h></v>";
          break;
      }
      // The screen rect is assigned before the markup text.
      content_.Rect = ScreenRect;
      content_.HtmlText = content;
    }
    
    /// <summary>
    /// Rebuilds the bonus rectangles from scratch. The dictionary stays null unless some named
    /// vertical tag matches a skill that has a bonus entry. Only bonuses that are neither empty nor
    /// "0" get a rectangle. Enum.Parse throws ArgumentException for a tag name that is not a
    /// SkillKind.
    /// </summary>
    void RecalcLinkRects()
    {
      skillsBubleBonus = null;
      List<MarkupTag> teglist = content_.GetTegList();
      foreach (MarkupTag taghandler in teglist)
      {
        if (taghandler._tegType == LayoutElement.BeginVertical && taghandler.name!=String.Empty)
        {
          SkillKind sk = (SkillKind)Enum.Parse(typeof(SkillKind), taghandler.name);
          if (skillBonusValue.ContainsKey(sk))
          {
            if (skillsBubleBonus == null) skillsBubleBonus = new Dictionary<SkillKind, Rect>();
              if (skillBonusValue[sk].bonus!=string.Empty && skillBonusValue[sk].bonus!="0")
            {
              // The tag rect is relative to the element, so the screen offset is added and the
              // label is pushed down by 80% of the cell height. For example, a cell with y 10 and
              // height 20 on a screen rect at y 100 gives 10+100+16 = 126.
              Rect r = taghandler._rect;
              r.y+=ScreenRect.y+r.height*0.8f;
              r.x+=ScreenRect.x;
              skillsBubleBonus.Add(sk, r);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Callback from content_ after it recalculates its layout; the sender and event data are not
    /// read.
    /// </summary>
    void ClickEventDelegat(System.Object sender, ElementEventArgs eventData)
    {

      RecalcLinkRects();

    }

    /// <summary>
    /// draw composite element
    /// </summary>
    public override void Draw()
    {
      // Even when the element is hidden, the pre-draw and finalize calls stay paired.
      if (!IsVisible) { 
        DrawPreproccess();
        DrawFinalize();
        return;
      }
      DrawPreproccess();
      // Rebuilding only in the Layout event keeps the Layout and Repaint passes of a frame working
      // on the same markup.
      if (resizeContent_ && Event.current.type == EventType.Layout)
      {
        GenerateContent();
        resizeContent_ = false;
      }
      content_.Draw();
      // Bonus labels are drawn only in the Repaint pass, only for TableTop, and only after
      // RecalcLinkRects has produced at least one rectangle.
      if (skillBonusValue!=null && Event.current.type == EventType.Repaint && orintationPanel_ == GroupLayout.TableTop && skillsBubleBonus!=null)
        foreach (KeyValuePair<SkillKind,Rect> r in skillsBubleBonus)
      {
          // drawTextStyle_ is shared by every bonus label, so its text colour is saved and
          // restored around each label.
          Color col = drawTextStyle_.normal.textColor;
          drawTextStyle_.normal.textColor = skillBonusValue[r.Key].color;
          GUI.Label(r.Value, skillBonusValue[r.Key].bonus, drawTextStyle_);
          drawTextStyle_.normal.textColor = col;
      }
      DrawFinalize();
    }
    
    /// <summary>
    /// add skill
    /// </summary>
    /// <param name="skill">skill</param>
    /// <param name="value">value</param>
    public void AddSkill(SkillKind skill, string value, string addValue, Color col)
    {
      // A new skill is appended at the end of the display order. An existing skill keeps its
      // position and has its value and bonus replaced; the dictionary indexer adds the missing
      // entries for skills first added by other methods.
      BonusInfo bonus = new BonusInfo();
      bonus.bonus = addValue;
      bonus.color = col;
      if (!drawSkills.Contains(skill))
      {
        drawSkills.Add(skill);
        skillNameValue.Add(skill, value);
        skillBonusValue.Add(skill, bonus);
      } else
      {
        skillNameValue[skill] = value;
        skillBonusValue[skill] = bonus;
      }
      resizeContent_ = true;
    }
    
    public void AddSkillEx(SkillKind skill, List<string> value)
    {

      // The list is stored by reference, so later changes to it show after the next rebuild.
      if (!drawSkills.Contains(skill))
      {
        drawSkills.Add(skill);
        skillNameMultyValue.Add(skill, value);
      } else
      {
        skillNameMultyValue[skill] = value;
      }
      resizeContent_ = true;
    }
    
    /// <summary>
    /// add skill
    /// </summary>
    /// <param name="skill">skill</param>
    /// <param name="value">value</param>
    public void AddSkill(SkillKind skill, string value)
    {
      // Adds or replaces only the plain value; the bonus entry is left untouched.
      if (!drawSkills.Contains(skill))
      {
        drawSkills.Add(skill);
        skillNameValue.Add(skill, value);
      } else
      {
        skillNameValue[skill] = value;
      }
      resizeContent_ = true;
    }
    
    /// <summary>
    /// Removes the skill.
    /// </summary>
    /// <param name="skill">Skill.</param>
    public void RemoveSkill(SkillKind skill)
    {
      // Logs at error level, and only when the world debug flag is set.
      if (World.UseDebugLog) Debug.LogError("RemoveSkill RemoveSkill RemoveSkill");
      // Does nothing for a skill that is not listed; Dictionary.Remove on a missing key just
      // returns false.
      if (drawSkills.Contains(skill))
      {
        drawSkills.Remove(skill);
        skillNameValue.Remove(skill);
        skillNameMultyValue.Remove(skill);
        skillBonusValue.Remove(skill);
        resizeContent_ = true;
      }
    }
    
    /// <summary>
    /// set value for skill
    /// </summary>
    /// <param name="skill">skill</param>
    /// <param name="value">value</param>
    public void SetSkillValue(SkillKind skill, string value, string addValue, Color col)
    {
      // Only updates skills that already have a plain value. It always marks the markup for
      // rebuilding, even if nothing changed.
      BonusInfo bonus = new BonusInfo();
      bonus.bonus = addValue;
      bonus.color = col;
      if (skillNameValue.ContainsKey(skill))
      {
        skillNameValue[skill] = value;
        skillBonusValue[skill] = bonus;
        resizeContent_ = true;
      }
    }
    
    /// <summary>
    /// set value for skill
    /// </summary>
    /// <param name="skill">skill</param>
    /// <param name="value">value</param>
    public void SetSkillValue(SkillKind skill, string value)
    {
      if (skillNameValue.ContainsKey(skill))
      {
        // Returns early when the value is unchanged, so repeated calls with the same value do not
        // rebuild the markup every frame.
        if (skillNameValue[skill] == value) return;
        skillNameValue[skill] = value;
        resizeContent_ = true;
      }
    }
    
    /// <summary>
    /// gets a list of skills
    /// </summary>
    /// <returns>list of skills</returns>
    public ArrayList GetSkillList()
    {
      // Returns the live list, so changing it directly bypasses the dictionaries and the rebuild
      // flag.
      return drawSkills;
    }
    
    /// <summary>
    /// clear skills list
    /// </summary>
    public void ClearSkillList()
    {
      
      // Does not set resizeContent_, so the old markup stays on screen until something else marks
      // a rebuild.
      drawSkills.Clear();
      skillNameValue.Clear();
      skillNameMultyValue.Clear();
      skillBonusValue.Clear();
    }
    

    public override ElementBase GetNewInstance()
    {
      // Returns a fresh default element; no settings are copied.
      return new SkillsGroupHtml();
    }

    /// <summary>
    /// make copy of element and return it
    /// </summary>
    /// <returns>copied element</returns>
    public override ElementBase Copy()
    {
      // Goes through the copy constructor, so the copy shares no containers with this element,
      // only the stored lists.
      return new SkillsGroupHtml(this);
    }
    
    protected override void DoCalculateElementRect()
    {
      // A change of the element's rect only marks a rebuild; GenerateContent passes the new
      // ScreenRect to content_.
      resizeContent_ = true;
    }
    

    /// <summary>
    /// destroy object
    /// </summary>
    public override void Delete()
    {
      // Drops the styles, deletes and releases content_, clears the skill data, then lets the base
      // class finish.
      titleStyle_ = null;
      valueStyle_ = null;
      drawTextStyle_ = null;
      if (content_ != null) content_.Delete();
      content_ = null;
      ClearSkillList();
      base.Delete();
    }
  }
}
