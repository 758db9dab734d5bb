/*
 * On Start, also in edit mode, passes the cloudstextname entry at index, together with this
 * object's MeshFilter and MeshRenderer, to Hotspot.Create. When the handler is raised with a
 * Hotspot sender, size takes that Hotspot texture's width and height; a null sender leaves size
 * unchanged.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
class CloudsTemplate : MonoBehaviour
{
    public string[] cloudstextname;
    private Hotspot m_splaneEx;
    private MeshRenderer mr;
	private MeshFilter mf;
	public int index = 0;
	public Vector2 size;
	
	void Start()
    {
		mf = gameObject.GetComponent<MeshFilter>();
        mr = gameObject.GetComponent<MeshRenderer>();
		Hotspot.Create(out m_splaneEx,cloudstextname[index],mf,mr,null,new EventHandler(OnLoadTextr));
	}
	
	
	private void OnLoadTextr(System.Object sender, EventArgs e)
	{
		if(sender !=null)
		{
			Hotspot sp = (Hotspot)sender;
			size.x = sp.HotspotTexture.width;
			size.y = sp.HotspotTexture.height;
		}
	}
}
