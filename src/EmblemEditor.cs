/*
 * Runs a flag emblem editor. At Start it finds scene objects by name, fills three scrolling grids
 * with sprite buttons (8 forms, 5 styles, 24 emblems) and caches the four color buttons. Each
 * button sends its callback name to this object. The click handlers parse an index from the
 * clicked object's name into the FlagDesigner, then highlight that item and dim the one selected
 * before. The color handlers instead receive a string and parse the index from it.
 */
using UnityEngine;

public class EmblemEditor : MonoBehaviour
{
	public UIBaseAtlas mAtlas;
	
	/// <summary>
	/// Receives every parsed form, style, emblem and color index from the handlers below.
	/// </summary>
	private FlagDesigner mFlag;
	
	/// <summary>
	/// The highlighted item in each grid; the ref overload of AddMenuItem swaps these.
	/// </summary>
	private GameObject go_selected_form;
	
	private GameObject go_selected_style;
	
	private GameObject go_selected_emblem;
	
	private GameObject m_formPanel;
	
	private GameObject m_stylePanel;
	
	private GameObject m_embPanel;
	
	private ColorSelector m_colorSelector;
	
	private UISlicedSprite m_btnColorEmb;
	
	private UISlicedSprite m_btnColorLayer1;
	
	private UISlicedSprite m_btnColorLayer2;
	
	private UISlicedSprite m_btnColorLayer3;
	
	/// <summary>
	/// Local positions of the three scroll panels, captured in Start.
	/// </summary>
	private Vector3 m_curPosForms;
	
	private Vector3 m_curPosStyles;
	
	private Vector3 m_curPosEmb;
	
	void Start()
	{
		m_colorSelector
			= GameObject.Find("ColorSelectorPanel").GetComponent<ColorSelector>();
		// The color selector starts hidden.
		m_colorSelector.gameObject.SetActiveRecursively(false);
		
		m_formPanel = GameObject.Find("ScrollForms");
		m_curPosForms = m_formPanel.transform.localPosition;
		
		mFlag = GameObject.Find("Flag").GetComponent<FlagDesigner>();
		
		if (m_formPanel != null) {
			UIGrid m_formGrid = m_formPanel.GetComponentInChildren<UIGrid>();
			// Form sprites are numbered from 1, from fled_fform_1 to fled_fform_8.
			for (int i = 1; i <= 8; i++){
				string str_i = i.ToString();
				this.AddMenuItem(
					m_formGrid.transform,
					mAtlas, 
					"fled_fform_" + str_i,//sprite name
					"OnClickForm");//callback
			}
		}
		
		m_stylePanel = GameObject.Find("ScrollStyle");
		m_curPosStyles = m_stylePanel.transform.localPosition;
		if (m_stylePanel != null) {
			UIGrid m_styleGrid = m_stylePanel.GetComponentInChildren<UIGrid>();
			for (int i = 1; i <= 5; i++){
				string str_i = i.ToString();
				this.AddMenuItem(
					m_styleGrid.transform,
					mAtlas, 
					"fled_istyle_" + str_i,//sprite name
					"OnClickStyle");//callback
			}
		}
		
		m_embPanel = GameObject.Find("ScrollEmb");
		m_curPosEmb = m_embPanel.transform.localPosition;
		if (m_embPanel != null) {
			UIGrid m_emblemGrid = m_embPanel.GetComponentInChildren<UIGrid>();
			for (int i = 1; i <= 24; i++){
				// Emblem numbers are padded to two digits, so 1 becomes fled_emb_01 and 24 stays
				// fled_emb_24.
				string str_i = i.ToString().PadLeft(2, '0');
				this.AddMenuItem(
					m_emblemGrid.transform,
					mAtlas, 
					"fled_emb_" + str_i,//sprite name
					"OnClickEmblem");//callback
			}
		}
		
		
		m_btnColorEmb 
			= GameObject.Find("ButtonColorEmb").GetComponentInChildren<UISlicedSprite>();
		m_btnColorLayer1 
			= GameObject.Find("ButtonColorLayer1").GetComponentInChildren<UISlicedSprite>();
		m_btnColorLayer2 
			= GameObject.Find("ButtonColorLayer2").GetComponentInChildren<UISlicedSprite>();
		m_btnColorLayer3 
			= GameObject.Find("ButtonColorLayer3").GetComponentInChildren<UISlicedSprite>();
	}
	
	/// <summary>
	/// Creates a child object named "Item_" plus the sprite name, so every button's name holds its
	/// sprite. It gets a drag component so dragging it scrolls the panel, a 50 by 50 sprite, a
	/// collider, and a UIButtonMessage that calls functionName on this editor.
	/// </summary>
	private void AddMenuItem(
		Transform parent,
		UIBaseAtlas atlas, 
		string sprite,//sprite name
		string functionName)//callback
	{
		// command button
		GameObject go = new GameObject("Item_" + sprite);
		go.transform.parent = parent;
		go.AddComponent<UIDragPanelContents>();
		go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// button's background sprite
		UISprite sprBack = NGUITools.AddWidget<UISprite>(go);
		sprBack.atlas = atlas;
		sprBack.transform.localScale = new Vector3(50f, 50f, 1f);
		sprBack.spriteName = sprite;
		// An alpha of 100 out of 255 marks an item as unselected; selection raises it to 255.
		sprBack.color = new Color32(255, 255, 255, 100);
		// select button
		NGUITools.AddWidgetCollider(go);
		go.collider.isTrigger = false;
		UIButtonMessage uiBtn = go.AddComponent<UIButtonMessage>();
		uiBtn.target = this.gameObject;
		uiBtn.functionName = functionName;
	}
	
	void OnClickForm(object sender)
	{
		// The clicked object's name is "Item_" plus its sprite name, and the index is parsed from
		// it.
		mFlag.Form = NGUITools.ParseIndex(((GameObject)sender).name);
		AddMenuItem(ref go_selected_form, (GameObject)sender);
	}
	
	void OnClickStyle(object sender)
	{
		mFlag.ColorStyle = NGUITools.ParseIndex(((GameObject)sender).name.ToString());
		AddMenuItem(ref go_selected_style, (GameObject)sender);
	}
	
	void OnClickEmblem(object sender)
	{
		mFlag.Emblem = NGUITools.ParseIndex(((GameObject)sender).name);
		AddMenuItem(ref go_selected_emblem, (GameObject)sender);
	}
	
	/// <summary>
	/// Color callbacks receive a string rather than a GameObject and parse the index from it.
	/// </summary>
	void OnSelectColorEmblem(object sender)
	{
		mFlag.ColorEmblem = NGUITools.ParseIndex((string)sender);
	}
	
	void OnSelectColorLayer1(object sender)
	{
		mFlag.ColorLayer1 = NGUITools.ParseIndex((string)sender);
	}
	
	void OnSelectColorLayer2(object sender)
	{
		mFlag.ColorLayer2 = NGUITools.ParseIndex((string)sender);
	}
	
	void OnSelectColorLayer3(object sender)
	{
		mFlag.ColorLayer3 = NGUITools.ParseIndex((string)sender);
	}
	
	/// <summary>
	/// Dims the previous selection, if there is one, then brightens the new one and stores it
	/// through the ref field. Clicking the same item twice dims it and then brightens it again, so
	/// it stays selected.
	/// </summary>
	private void AddMenuItem(ref GameObject oldGo, GameObject newGo)
	{
		if (oldGo != null){
			oldGo.GetComponentInChildren<UISprite>().color = new Color32(255, 255, 255, 100);
		}
		newGo.GetComponentInChildren<UISprite>().color = new Color32(255, 255, 255, 255);
		oldGo = newGo;
	}
}
