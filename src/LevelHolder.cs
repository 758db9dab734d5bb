/*
 * Builds a single-mesh panorama from a set of building layers and handles hovering over them and
 * clicking on them. Start sorts the serialized layers, makes sure a MeshFilter, MeshRenderer and
 * MeshCollider exist, and calls CreateData, which picks a texture level for each layer and
 * requests that texture through ResourceCache. OnLoadedImg counts those loads down and then loads
 * the template material, whose callback sets m_Loaded. Initialize starts a coroutine that waits
 * for m_Loaded, then runs InitData (hot spots, debug objects) and Panorama (one quad and submesh
 * per layer). SetLevel later swaps textures and rebuilds quads, and GetUnderObject raycasts the
 * collider to drive the shader's "_Hot" highlight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class LevelHolder : MonoBehaviour
{
    /// <summary>
    /// Top-left origin added to every layer position; Start copies Scene.m_LTPos and then replaces
    /// y with half the base window height divided by the vertical scale.
    /// </summary>
    private Vector3 m_LT = Vector3.zero;
    /// <summary>
    /// Current hover state: the highlighted material, the ElementOwner under the cursor, and
    /// whether CheckUnderObject may act on it.
    /// </summary>
    private MaterialSlot m_Sel;

    [SerializeField] private bool m_Debug;
    [SerializeField] private int  m_DebugLevel;

    /// <summary>
    /// Serialized layers; their position after sorting by Order is the shared index for data,
    /// submeshes, materials, m_BuildLinks and ElementOwner.layerID.
    /// </summary>
    [SerializeField] internal Layer[] m_Buildings;

    private List<Layer> m_BuildingsOrdered;

    /// <summary>
    /// One TextureData per ordered layer, at the level chosen in CreateData; Panorama builds the
    /// mesh from it.
    /// </summary>
    internal List<TextureData> data;
    private Material m_Template;
    [SerializeField] internal string m_NameTemplate;
    /// <summary>
    /// Hit-test regions, added only for layers flagged HotObjt.
    /// </summary>
    internal List<ElementOwner> Rdata;
    private bool m_d;

    private MeshFilter mf;
    private MeshRenderer mr;
    private MeshCollider mc;
    private List<GameObject> m_DebugObj;
    /// <summary>
    /// Building name to every ordered-layer index that uses it; a name can map to several layers.
    /// </summary>
    private Dictionary<string, List<int>> m_BuildLinks;
    /// <summary>
    /// HotObject per building name, created in InitData; a duplicate name is reported and not
    /// added.
    /// </summary>
    private Dictionary<string, HotObject> m_HotPos;

    /// <summary>
    /// Set by Select and returned by the parameterless GetSub.
    /// </summary>
    private GotoSubSceneEx m_CurrSel;
    private bool m_Down;
    private EventHandler m_evnCreated;
    private bool m_Loaded;
    private bool m_LoadedPan;
    /// <summary>
    /// Textures loaded during CreateData, keyed by asset name; Panorama reads them and then clears
    /// and drops the dictionary.
    /// </summary>
    private Dictionary<string, Texture2D> m_TextureObj;

    private void OnDestroy ()
    {
        // Debug objects exist only when m_Debug was set during InitData.
        for (int i = 0; i < m_DebugObj.Count; i++) {
            DestroyImmediate (m_DebugObj [i]);
        }
        this.m_DebugObj.Clear ();
        this.m_HotPos.Clear ();
        m_HotPos = null;
    }

    internal void HighLight ()
    {
        GetUnderObject ();
    }

    internal void DisableButton ()
    {
        // Forwards to every hot spot registered in InitData.
        foreach (var bts in m_HotPos) {
            bts.Value.DisableButton ();
        }
    }

    internal void EnableButton ()
    {
        foreach (var bts in m_HotPos) {
            bts.Value.EnableButton ();
        }
    }

    internal void CheckUnderObject (Scene scene)
    {
        // IsReady is set only by GetUnderObject when the cursor is over a hot region.
        if (m_Sel.IsReady) {
            var screen = World.GetScreenForBuilding (m_Sel.Source.SketchID);
            // If the player's level is below the minimum for the building behind that screen, an
            // upgrade dialog opens and the screen does not change.
            if (World.Instance.Player.GetLevel () < BuildingLevelTable.GetMinLevel (World.GetBuildingForScreen (screen))) {
                ScreenBase.OpenDialogWindow (newDialogType.upgradeMissingRes);
                return;
            }
            World.ChangeScreen (screen , new ScreenState2 () , World.GetScreenParams (World.GetScreenForBuilding (m_Sel.Source.SketchID)));
        }
    }

    internal void Select (Vector3 point)
    {
        // The loop does not stop at the first hit, so when regions overlap the last match becomes
        // m_CurrSel; each match still gets _Hot set to 1.
        for (int j = 0; j < Rdata.Count; j++) {
            if (Rdata [j].TestIn (point)) {
                Material enableMaterial = mr.sharedMaterials [Rdata [j].layerID];
                enableMaterial.SetFloat ("_Hot", 1f);
                m_CurrSel = m_BuildingsOrdered [Rdata [j].layerID].m_SubInfo;
            }
        }
    }

    internal GotoSubSceneEx GetSub (string name)
    {
        // Returns the sub info of the first linked layer that is a hot object; an unknown name, or
        // one with no hot layer, is reported and yields null.
        if (m_BuildLinks.ContainsKey (name)) {
            foreach (int item in m_BuildLinks[name]) {
                if (m_BuildingsOrdered [item].HotObjt) {
                    return m_BuildingsOrdered [item].m_SubInfo;
                }
            }
        }
        ErrorReportException.SentFormattedMSG ("Error: GetSub - invalid name" , "LevelHolder");
        return null;
    }

    internal GotoSubSceneEx GetSub ()
    {
        return m_CurrSel;
    }

    private void Start ()
    {

        m_BuildingsOrdered = new List<Layer> ();
        // Sorting fixes the layer index that every other structure in this class relies on.
        foreach (var item in m_Buildings.OrderBy (b => b.Order)) {
            m_BuildingsOrdered.Add (item);
        }
        m_TextureObj = new Dictionary<string, Texture2D> ();
        m_Sel = new MaterialSlot ();
        mf = GetComponent<MeshFilter> ();
        if (mf == null) {
            mf = gameObject.AddComponent<MeshFilter> ();
        }
        mr = GetComponent<MeshRenderer> ();
        if (mr == null) {
            mr = gameObject.AddComponent<MeshRenderer> ();
        }
        mr.castShadows = false;
        mr.receiveShadows = false;
        mc = GetComponent<MeshCollider> ();
        if (mc == null) {
            mc = gameObject.AddComponent<MeshCollider> ();
        }
        m_BuildLinks = new Dictionary<string, List<int>> ();
        m_DebugObj = new List<GameObject> ();
        m_HotPos = new Dictionary<string, HotObject> ();
        m_LT = Scene.m_LTPos;
                   if (World.UseDebugLog) {
            Debug.LogError ("m_LT = " + m_LT);
        }
        // Only x and z of the scene position survive; y is derived from the window height.
        m_LT.y = World.BaseWindowRect.height / 2 / World.ScaleCoeff.y;
        // Runs last because it needs the ordered list, m_BuildLinks and the texture dictionary
        // created above.
        CreateData ();
    }

    internal void Initialize (EventHandler _onCreated)
    {
        // The callback fires once, with null sender and args, after the panorama is built, and is
        // then released.
        m_evnCreated = _onCreated;
        this.StartCoroutine ("InitLvls");
    }

    private IEnumerator InitLvls ()
    {
        // Polls every 0.1 s until OnLoadedMaterial sets m_Loaded. InitData must precede Panorama,
        // which positions the debug objects that InitData creates.
        while (!m_Loaded) {
            yield return new WaitForSeconds (0.1F);
        }
        InitData ();
        Panorama ();
        if (m_evnCreated != null) {
            m_evnCreated (null , null);
            m_evnCreated = null;
        }
        yield return 0;
    }

    private void CreateData ()
    {
        this.m_TextureObj = new Dictionary<string, Texture2D> ();
        this.data = new List<TextureData> ();
        // One pending load per layer; OnLoadedImg decrements this and starts the template material
        // load when it reaches zero.
        counter = m_BuildingsOrdered.Count;
        for (int i = 0; i < m_BuildingsOrdered.Count; i++) {
            // Debug mode forces every layer to m_DebugLevel; without a player the level stays 0.
            int lvlWidget = m_Debug ? m_DebugLevel : 0;
            if (!m_Debug && World.Instance != null && World.Instance.Player != null) {

                lvlWidget = World.Instance.Player.GetLevelWidget (  m_BuildingsOrdered[i].m_NameBuild );
                if (m_BuildingsOrdered[i].m_NameBuild != BuildingType.treasury.ToString( ) 
                    && m_BuildingsOrdered[i].m_NameBuild != BuildingType.gold_treasury.ToString( )
                    && m_BuildingsOrdered[i].m_NameBuild != BuildingType.shrooms_treasury.ToString( ))
                {
                    // Two player levels share one texture: 0→0, 1→1, 2→1, 3→2, 4→2.
                    lvlWidget = (lvlWidget + 1) / 2;
                }else{
                    // логика на 3 (0 - 2 ) состояния - оба убежище , один убежище один золото , оба золото 
                    int goldT = World.Instance.Player.GetBuildingLevel ( BuildingType.gold_treasury );
                    int gemsT = World.Instance.Player.GetBuildingLevel ( BuildingType.shrooms_treasury );
                    // The checks run in order, so a 2 in either treasury outranks a 1. For
                    // example, gold 1 and shrooms 2 gives 2. Combinations matching none of the
                    // checks keep the GetLevelWidget value.
                    if(goldT == 0 && gemsT == 0){
                        lvlWidget = 0;
                    }
                    if(goldT == 1 || gemsT == 1){
                        lvlWidget = 1;
                    }
                    if(goldT == 2 || gemsT == 2){
                        lvlWidget = 2;
                    }
                }
            }
            
            if (!m_BuildLinks.ContainsKey (m_BuildingsOrdered [i].m_NameBuild)) {
                m_BuildLinks.Add (m_BuildingsOrdered [i].m_NameBuild , new List<int> ());
            }
            m_BuildLinks [m_BuildingsOrdered [i].m_NameBuild].Add (i);
            // A level beyond the layer's texture list falls back to texture 0.
            if (lvlWidget >= m_BuildingsOrdered [i].m_TextureData.Length) {
                lvlWidget = 0;
            }
            data.Add (m_BuildingsOrdered [i].m_TextureData [lvlWidget]);

         // The layer index travels with the callback, but OnLoadedImg keys the result by asset
         // name.
         var loadedImgCallback = new ResourceCallback(OnLoadedImg , i);
         Texture2D imgSR = (Texture2D)ResourceCache.Load (m_BuildingsOrdered [i].m_TextureData [lvlWidget].m_Name , loadedImgCallback , true);

        }
    }

    private void InitData ()
    {
        // Hot spots are created only when a current screen supplies a scene to parent them.
        Scene scene = null;
        if( World.GetCurrentScreen () != null){
            scene  = World.GetCurrentScreen ().GetScene ();
        }
        
        for (int i = 0; i < data.Count; i++) {
            if (m_Debug) {
                // One debug object per layer, so m_DebugObj[i] lines up with layer i when Panorama
                // moves it.
                GameObject prefab = new GameObject ();
                prefab.name = data [i].m_Name;
                DebugObj debug = prefab.AddComponent<DebugObj> ();
                debug.callback = OnPosChanged;
                debug.index = i;
                m_DebugObj.Add (prefab);
            }
            if (m_BuildingsOrdered [i].HotObjt && scene != null) {
                GameObject prefab2 = new GameObject ();
                // Placed at the origin plus the chosen texture's spot offset.
                prefab2.transform.position = m_LT + data [i].m_PosSpot;
                prefab2.transform.parent = scene.gameObject.transform;
                prefab2.name = m_BuildingsOrdered [i].m_NameBuild;
                HotObject hs = prefab2.AddComponent<HotObject> ();
                hs.m_UseButton = true;
                hs.m_right = m_BuildingsOrdered [i].m_RightBtn;
                hs.m_LocaleID = m_BuildingsOrdered [i].m_LocaleID;
                hs.Init ();
                // Keyed by building name: a second hot layer with the same name is reported, and
                // its GameObject remains without being registered.
                if (m_HotPos.ContainsKey (prefab2.name)) {
                    if (World.UseDebugLog) {
                        Debug.LogError ("ERROR : m_HotPos.ContainsKey(hs.name)  -- neeed clear cache ");
                    }
                    ErrorReportException.SentFormattedMSG("ERROR : m_HotPos.ContainsKey(hs.name)  -- neeed clear cache","LevelHolder");
                } else {
                    m_HotPos.Add (prefab2.name , hs);
                }
            }
        }
    }

    int counter = 0;
    int levelCounter = 0;

    private void OnLoadedImg (UnityEngine.Object assigned, ResourceCallback wd)
    {
        // Stored under the asset's own name, which Panorama looks up through TextureData.m_Name.
        this.m_TextureObj [assigned.name] = (Texture2D)assigned;
        counter--;
        if (counter == 0) {
            var loadedTemplateCallback = new ResourceCallback(OnLoadedMaterial , null);
            ResourceCache.Load (m_NameTemplate , loadedTemplateCallback);
        }
    }

    private void OnLoadedMaterial (UnityEngine.Object assigned, ResourceCallback wd)
    {
        this.m_Template = (Material)assigned;
        // Releases the wait loop in InitLvls.
        m_Loaded = true;

    }

    internal void SetLevel (string name , int lvl)
    {
        if (name != BuildingType.treasury.ToString( ) 
            && name != BuildingType.gold_treasury.ToString( )
            && name != BuildingType.shrooms_treasury.ToString( ))
        {
          // Same level halving as in CreateData.
          lvl = (lvl + 1) / 2;
        }else{
            // логика на 3 (0 - 2 ) состояния - оба убежище , один убежище один золото , оба золото 
            int goldT = World.Instance.Player.GetBuildingLevel ( BuildingType.gold_treasury );
            int gemsT = World.Instance.Player.GetBuildingLevel ( BuildingType.shrooms_treasury );
            if(goldT == 0 && gemsT == 0){
                lvl = 0;
            }
            if(goldT == 1 || gemsT == 1){
                lvl = 1;
            }
            if(goldT == 2 || gemsT == 2){
                lvl = 2;
            }
        }

        // Gold and shrooms treasuries are redirected to the treasury layers after the level
        // mapping, so all three drive the same layers.
        if (name == BuildingType.gold_treasury.ToString ( ) 
            || name == BuildingType.shrooms_treasury.ToString ()) {
            name = BuildingType.treasury.ToString ();
        }

        if (m_BuildLinks.ContainsKey (name)) {
            var tttkv = m_BuildLinks [name];
            pos_spot = Vector3.zero;
            if (World.UseDebugLog) {
                Debug.LogError ("layer === " + tttkv.Count);
            }
            // One vertex array copy is shared by every HeroRecord in this call; the callbacks
            // write into it, and the last one applies it.
            var array = mf.sharedMesh.vertices;
            // Counts pending texture loads for this call only; it is reset on each SetLevel.
            levelCounter = tttkv.Count;
            for (int i = 0; i < tttkv.Count; i++) {
                HeroRecord upg = new HeroRecord ();

                upg.Id = tttkv [i];
                // A level beyond the layer's textures falls back to 0.
                upg.level = lvl < m_BuildingsOrdered [upg.Id].m_TextureData.Length ? lvl : 0;
                upg.Positions = array;
                upg.name = name;
                TextureData  item = m_BuildingsOrdered [upg.Id].m_TextureData [upg.level];


                upg.Texture = item;
                if (m_BuildingsOrdered [upg.Id].HotObjt) {
                    // Keeps the spot offset of the last hot layer in the group.
                    pos_spot = item.m_PosSpot;
                }

                var loadedTextureCallback = new ResourceCallback(OnLoadedImgLvl, upg);
                if (World.UseDebugLog) {
                    Debug.LogError (" LEVEL HOLDER LOAD!!!!!!!!!!!!!!!!!!!!!  "+ item.m_Name);
                }
             ResourceCache.Load (item.m_Name, loadedTextureCallback , true);
 
            }
        }
    }

    private void ApplyVertices (Vector3[] vx)
    {
        this.mf.sharedMesh.vertices = vx;
    }

    private void OnLoadedImgLvl (UnityEngine.Object assigned, ResourceCallback wd)
    {
        if (World.UseDebugLog) {
            Debug.LogError ("OnLoadedImgLvl");
        }
        // Counts this load as done before the quad is rebuilt.
        levelCounter--;
        HeroRecord upg = (HeroRecord)wd.m_Params;
        Material mat = mr.sharedMaterials [upg.Id];
        // The submesh's first triangle index is its quad's first vertex, because Panorama emits
        // each quad's triangles starting at im.
        var _tris = mf.sharedMesh.GetTriangles (upg.Id);
        mat.mainTexture = (Texture2D)assigned;
        // Rebuilds the quad at the origin plus m_Pos, sized to the new texture with y pointing
        // down. For example, a 256×128 texture at p gives p, p+(0,-128), p+(256,0), p+(256,-128).
        Vector3 vY = new Vector3 (0 , -mat.mainTexture.height , 0);
        Vector3 vX = new Vector3 (mat.mainTexture.width , 0 , 0);
        Vector3 pos = m_LT + upg.Texture.m_Pos;
        int indPos = _tris [0];
        upg.Positions [indPos] = pos;
        upg.Positions [indPos + 1] = pos + vY;
        upg.Positions [indPos + 2] = pos + vX;
        upg.Positions [indPos + 3] = pos + vY + vX;

        // Vertices are pushed only after every load from this SetLevel has arrived.
        if (levelCounter == 0) {
            ApplyVertices (upg.Positions);

        }

    }

    /// <summary>
    /// Debug hook from DebugObj: moves the first vertex to new_pos and shifts the other three by
    /// the same offset, so the quad moves without resizing.
    /// </summary>
    [ExecuteInEditMode]
    private void OnPosChanged (Vector3 new_pos, int indx, int lvl)
    {

        var _tris = mf.sharedMesh.GetTriangles (indx);
        var _array = mf.sharedMesh.vertices;
        int indPos = _tris [0];
        var delta = _array [indPos] - new_pos;
        _array [indPos] = new_pos;
        _array [indPos + 1] -= delta;
        _array [indPos + 2] -= delta;
        _array [indPos + 3] -= delta;
        mf.sharedMesh.vertices = _array;
    }

    /// <summary>
    /// Emits one quad per layer, with vertices in the order top-left, bottom-left, top-right,
    /// bottom-right, each quad in its own submesh with a cloned template material.
    /// </summary>
    private void Panorama ()
    {
        SubMeshData[] mats = new SubMeshData[ this.data.Count ];
        this.Rdata = new List<ElementOwner> ();
        List<Vector3> vx = new List<Vector3> ();
        List<Vector3> nrm = new List<Vector3> ();
        List<Vector2> uv = new List<Vector2> ();
        Vector3 face = new Vector3 (0 , 0 , 1.0f);
        Vector2[] _uv = new Vector2[ 4 ];
        _uv [ 0 ] = new Vector2 (0 , 0);
        _uv [ 1 ] = new Vector2 (0 , 1.0f);
        _uv [ 2 ] = new Vector2 (1.0f , 0);
        _uv [ 3 ] = new Vector2 (1.0f , 1.0f);
        int im = 0;
        vx = new List<Vector3> ();
        nrm = new List<Vector3> ();
        uv = new List<Vector2> ();
        for (int i = 0; i < data.Count; i++) {
            mats [i] = new SubMeshData ();
            mats [i].mt = ResourceCache.CloneMaterial (this.m_Template);
            // A missing texture is reported before the lookup on the next line.
            if (!m_TextureObj.ContainsKey (data [i].m_Name)) {
                if (World.UseDebugLog) {
                    Debug.LogError ("Error: invalid key");
                }
                ErrorReportException.SentFormattedMSG("Error: invalid key","LevelHolder" );
            }
            Texture2D text = m_TextureObj [data [i].m_Name];
            mats [i].mt.mainTexture = text;
            Vector3 cv = m_LT + data [i].m_Pos;
            Vector3 vy = new Vector3 (0 , -text.height , 0);

            // Only hot layers become hit-test regions; the others are drawn but not selectable.
            if (m_BuildingsOrdered [i].HotObjt) {
                Rdata.Add (new ElementOwner (cv , text , i , m_BuildingsOrdered [i].m_NameBuild));
            }
            if (m_Debug)
                m_DebugObj [i].transform.position = cv;
            vx.Add (cv);
            vx.Add (cv + vy);
            cv.x += text.width;
            vx.Add (cv);
            vx.Add (cv + vy);

            // Triangles (im, im+3, im+1) and (im, im+2, im+3). For example, layer 2 has im=8,
            // giving 8,11,9 and 8,10,11. Starting each with im lets the quad be found from its
            // submesh.
            mats [i].m_tris.Add (im);
            mats [i].m_tris.Add (im + 3);
            mats [i].m_tris.Add (im + 1);
            mats [i].m_tris.Add (im);
            mats [i].m_tris.Add (im + 2);
            mats [i].m_tris.Add (im + 3);

            im += 4;

            nrm.Add (face);
            nrm.Add (face);
            nrm.Add (face);
            nrm.Add (face);

            // The top vertices get v=1 and the bottom ones v=0, so the texture appears upright.
            uv.Add (_uv [1]);
            uv.Add (_uv [0]);
            uv.Add (_uv [3]);
            uv.Add (_uv [2]);

        }

        Material[] ms = new Material[mats.Length];
        mf.sharedMesh = new Mesh ();
        mf.sharedMesh.vertices = vx.ToArray ();
        mf.sharedMesh.normals = nrm.ToArray ();
        mf.sharedMesh.uv = uv.ToArray ();
        mf.sharedMesh.subMeshCount = mats.Length;
        for (int i = 0; i < mats.Length; i++) {
            mf.sharedMesh.SetTriangles (mats [i].m_tris.ToArray () , i);
            ms [i] = mats [i].mt;
        }
        // The collider shares the render mesh, so GetUnderObject raycasts hit the panorama.
        mc.sharedMesh = mf.sharedMesh;
        mr.sharedMaterials = ms;
        // The materials now hold the textures, so the lookup dictionary is released.
        this.m_TextureObj.Clear ();
        this.m_TextureObj = null;
        Camera2D ttt = Camera.main.GetComponent<Camera2D> ();
        if (ttt != null) {
            ttt.SetScreenSize (false);
        }

    }

    Vector3 pos_spot = Vector3.zero;

    /// <summary>
    /// Raycasts from the mouse. On a hit, each region containing the point clears the previous
    /// highlight and becomes the selection; on a miss, the highlight is cleared and IsReady reset.
    /// A hit outside all regions leaves the selection unchanged.
    /// </summary>
    internal void GetUnderObject ()
    {
        Vector3 p = Input.mousePosition;
        Ray ray = Camera.mainCamera.ScreenPointToRay (p);
        RaycastHit hit;
        bool _cast = Physics.Raycast (ray , out hit);
        if (_cast) {
            if (hit.collider.gameObject != null) {
                Vector3 hitPoint = hit.point;
                for (int j = 0; j < Rdata.Count; j++) {
                    if (Rdata [j].Test (hitPoint)) {
                        if (m_Sel.OverlayMaterial != null) {
                            m_Sel.OverlayMaterial.SetFloat ("_Hot" , 0);
                        }
                        m_Sel.OverlayMaterial = mr.sharedMaterials [Rdata [j].layerID];
                        m_Sel.OverlayMaterial.SetFloat ("_Hot" , 1f);
                        m_Sel.Source = Rdata [j];
                        m_Sel.IsReady = true;
                    }
                }
            }
        } else {
            if (m_Sel.OverlayMaterial != null) {
                m_Sel.OverlayMaterial.SetFloat ("_Hot" , 0f);
                m_Sel.IsReady = false;
            }
        }
    }

}
