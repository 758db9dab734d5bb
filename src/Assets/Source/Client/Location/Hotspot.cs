/*
 * Builds a textured, clickable quad for a scene hotspot from a texture loaded through the resource
 * cache. Create starts the load and either waits for the BuildHotSpot callback or, when
 * World.UseResources is off, builds at once; the private Create then shapes the mesh to the
 * texture's size, gives the hotspot its own copy of one shared material and raises the supplied
 * event. A static list records renderers turned on by HighLight and is cleared whenever a hotspot
 * is created or Reset is called.
 */
using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

internal partial class Hotspot
{
    /// <summary>
    /// Loaded once on first build and cloned per hotspot, so changing one hotspot's _Hot value
    /// leaves the others alone.
    /// </summary>
    private static Material SharedMaterial;
    private Material m_hs_matt;
    internal Texture2D HotspotTexture;
    private static List<MeshRenderer> RendererHistory;
    private float mWidth;
    private float mHeight;
    private MeshRenderer mrndr;

    public Hotspot()
    {
    }

    static Hotspot()
    {
        SharedMaterial = null;
        RendererHistory = new List<MeshRenderer>();
    }

    internal static void Create(out Hotspot rez, string name, MeshFilter mf, MeshRenderer _mr, MeshCollider mc,
        EventHandler evnt)
    {
        // Any new hotspot discards the highlight history of all earlier ones.
        if (RendererHistory.Count != 0)
        {
            RendererHistory.Clear();
        }
        rez = new Hotspot();
        rez.mrndr = _mr;

        HotspotBuildContext oc = new HotspotBuildContext();
        oc._mr = _mr;
        oc.mf = mf;
        oc.mc = mc;
        oc.pl = rez;
        oc.evnt = evnt;

        LoadCallback ccc = new LoadCallback(BuildHotSpot);

        rez.HotspotTexture = (Texture2D)ResourceCache.Load(name, new ResourceCallback(ccc, oc), true);
        // The private Create reads HotspotTexture, so it can run only once the load above has
        // returned a texture.
        if (!World.UseResources)
            Create(oc);
    }

    private static void Create(HotspotBuildContext wc)
    {
        if (SharedMaterial == null)
        {
            SharedMaterial = (Material)ResourceCache.Load("hotspot_mat");
        }
        wc.pl.m_hs_matt = ResourceCache.CloneMaterial(SharedMaterial);

        Vector3[] arrVerteces = new Vector3[4];
        Vector3[] arrNormales = new Vector3[4];
        Vector2[] arrUV = new Vector2[4];
        int[] arrTriangles = new int[6];

        var orig_uv = new Vector2[4];
        orig_uv[0] = new Vector2(0, 0);
        orig_uv[1] = new Vector2(0, 1);
        orig_uv[2] = new Vector2(1, 0);
        orig_uv[3] = new Vector2(1, 1);

        var nrml = new Vector3(0, 0, -1);

        // The quad is centred on the origin with half the texture size each way: a 64x32 texture
        // gives corners at x ±32 and y ±16.
        wc.pl.mWidth = wc.pl.HotspotTexture.width / 2.0f;
        wc.pl.mHeight = wc.pl.HotspotTexture.height / 2.0f;

        arrVerteces[0] = new Vector3(-wc.pl.mWidth, wc.pl.mHeight, 0);
        arrVerteces[1] = new Vector3(-wc.pl.mWidth, -wc.pl.mHeight, 0);
        arrVerteces[2] = new Vector3(wc.pl.mWidth, wc.pl.mHeight, 0);
        arrVerteces[3] = new Vector3(wc.pl.mWidth, -wc.pl.mHeight, 0);

        // Two triangles (0,3,1) and (0,2,3) cover the quad; vertices 0 and 2 are the top corners.
        arrTriangles[0] = 0;
        arrTriangles[1] = 3;
        arrTriangles[2] = 1;
        arrTriangles[3] = 0;
        arrTriangles[4] = 2;
        arrTriangles[5] = 3;

        arrNormales[0] = nrml;
        arrNormales[1] = nrml;
        arrNormales[2] = nrml;
        arrNormales[3] = nrml;

        // Top vertices get v = 1 and bottom ones v = 0, so the texture is not flipped.
        arrUV[0] = orig_uv[1];
        arrUV[1] = orig_uv[0];
        arrUV[2] = orig_uv[3];
        arrUV[3] = orig_uv[2];
        // Without a mesh filter the material is cloned but no mesh, collider or event is set up.
        if (wc.mf == null)
            return;
        wc.mf.sharedMesh = new Mesh();
        wc.mf.sharedMesh.vertices = arrVerteces;
        wc.mf.sharedMesh.normals = arrNormales;
        wc.mf.sharedMesh.uv = arrUV;
        wc.mf.sharedMesh.triangles = arrTriangles;
        wc.mf.sharedMesh.RecalculateBounds();

        wc.pl.m_hs_matt.mainTexture = wc.pl.HotspotTexture;
        wc.pl.mrndr.sharedMaterial = wc.pl.m_hs_matt;

        if (wc.mc != null)
        {
            // The collider reuses the render mesh, so clicks hit exactly the drawn quad.
            wc.mc.sharedMesh = wc.mf.sharedMesh;
        }

        if (wc.evnt != null)
            wc.evnt(wc.pl, null);
    }

    internal Vector3 GetOffsetPosition(Vector3 pos)
    {
        if (HotspotTexture != null)
        {
            // Shifts a point by half the width right and half the height down, from a top-left
            // corner to the quad's centre; it is zero until a texture is present.
            return new Vector3(pos.x + mWidth, pos.y - mHeight, pos.z);
        }
        return Vector3.zero;
    }

    private void HighLight(bool highlight)
    {
        if (highlight)
        {
            mrndr.sharedMaterial.SetFloat("_Hot", 1.0f);
            RendererHistory.Add(mrndr);
        }
        else
        {
            HLOff();
        }
    }

    internal static void Reset()
    {
        RendererHistory.Clear();
    }

    internal void Delete()
    {
        if (HotspotTexture != null)
        {
            Resources.UnloadAsset(HotspotTexture);
        }
    }
} //Hotspot
