/*
 * Serializable description of one tutorial step: its text and locale ID, where to place its window
 * and arrows on the map and screen, which GUI elements to hide or bring to front, which user
 * action or event to wait for, and the names of functions to call when the step opens and closes.
 */
using System;

[Serializable]
class ElementTutorial
{
    public String Description;
    /// <summary>
    /// позиция на карте в процетах
    /// </summary>
    public UnityEngine.Vector2[] m_PositionsPrcnt;
    /// <summary>
    /// позиция на экране в процентах
    /// </summary>
    public UnityEngine.Rect m_WndPosPrcnt;
    public BuildingType m_building;
    public ArrowTarget m_ArrowToObject;
    public int m_LocaleID;
    public UserActionType m_UserAction;
    public int m_Targetlocation;
    public bool m_RevertImage;
    public string m_TextureName;
    public string m_DesignRectName;
    public string m_GUIArrowTarget ;
    public string m_GUIArrowTarget_1;
    public bool UseCorrection;
    public HideElement[] m_HidenElementNames;
    public BringFrontElement[] m_BringToFrontElementNames;
    public string GUITargetElementName;
    public PlacementTarget m_PlacementGUITarget;
    public Alignment m_align;
    public MovedItem m_MovedItem;
    public bool WaitScreen;
    public bool SentProgress;
    public Int32 m_DlgID;
    public bool m_CloseTutor;
    public string m_ClosePrefName;
    public String WaitEvent ;
    public String CallFuncInit;
    public String CallFuncClose;
    
    private EventHandler close;
    private TBaseAction action;

    /// <summary>
    /// Strings start empty rather than null, the target location and dialog ID start at -1, the
    /// arrow at top, alignment at middle and the texture name at a fixed value; arrays and other
    /// flags keep their type defaults.
    /// </summary>
    public ElementTutorial()
    {
        Description = String.Empty;
        m_WndPosPrcnt = new UnityEngine.Rect();
        m_ArrowToObject = ArrowTarget.top;
        m_Targetlocation = -1;
        m_TextureName = "ib_elder";
        m_DesignRectName = String.Empty;
        m_GUIArrowTarget = String.Empty;
        m_GUIArrowTarget_1 = string.Empty;
        GUITargetElementName = String.Empty;
        m_align = Alignment.middle;
        SentProgress = true;
        
        m_DlgID = -1;
        m_ClosePrefName = String.Empty;
        WaitEvent = String.Empty;
        CallFuncInit = String.Empty;
        CallFuncClose = String.Empty;
    }
}
