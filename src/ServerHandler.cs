/*
 * Sends game packets to an HTTP server and turns its JSON replies into queued actions, with
 * retries and connection-failure dialogs. Callers queue a PacketRequest through SendPacket,
 * SendPacketWithHandler or SendPacketWithInit. The SendPacketQueue coroutine posts one request at
 * a time through a TimeoutWebClient, and each completed upload waits in params_for_active_conn
 * until MessageQueueClientEx hands it to ProcessError. A successful reply is parsed by
 * ParseServerIncMsgEx and ConnectionParamsChanged into Action objects on actions_queue_cache,
 * carrying the packet's callback from event_packet_table. A failed request is kept in empty_packet
 * and re-queued on cache_packets for PacketProc until the retry limit, then an Ok/Exit dialog
 * appears; most state is static and reached through instance, which Awake sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using IxtaFen;
using UnityEngine;

internal class ServerHandler : MonoBehaviour
{
    private static bool SHARE;
    internal static bool isEnabled;
    /// <summary>
    /// Amount of accumulated frame time PacketProc waits for before it sends each retry from
    /// cache_packets.
    /// </summary>
    const float SYSTIME_WAITING = 1.5f;
   
	
    /// <summary>
    /// Loaded by HostConfig.Read in Awake; m_Debug picks where serverUrl comes from and makes
    /// SetServerUrl ignore its argument.
    /// </summary>
    internal HostConfig config;
  
    /// <summary>
    /// Chooses the transport in Start: true runs the TimeoutWebClient coroutines, false runs
    /// MessageQueue. Awake creates the web client and the result queue only when this is true.
    /// </summary>
    public bool m_UseWebClient = true;

    public string MAIL = string.Empty;
    /// <summary>
    /// Copied into the static SkipTimers in Awake so other code can read it without an instance.
    /// </summary>
    public bool m_SkipTimers = false;
    public static bool SkipTimers;

    /// <summary>
    /// Retry queue: SendAllCachePacket puts the failed packet here and PacketProc sends it after
    /// the SYSTIME_WAITING delay. ProcessError empties it once the retry limit is passed.
    /// </summary>
    private static Queue<PacketRequest> cache_packets;
    private static bool is_work;
    private static int packet_number;
    private static bugreport.Bug crash_reports;
    /// <summary>
    /// Set in Awake; SendPacket, SendPacketWithInit, SetServerUrl and IsReleaseBuild dereference it
    /// without a null check.
    /// </summary>
    private static ServerHandler instance;
    internal static RefererInfo referer;
    internal static string version;
    internal static string serverTag;
    internal static string serverUrl;
    internal static int timeoutSeconds;
    /// <summary>
    /// Created in Start; every Enqueue* method appends the actions built from server replies here.
    /// </summary>
    private static Queue<Action> actions_queue_cache;
    private WWW packetWWW;
    /// <summary>
    /// Maps a packet ID to the caller's callback. SendRequest adds an entry only when the ID is
    /// absent, so a duplicate ID keeps the first callback. ParseServerIncMsgEx and
    /// SendAllCachePacket take entries out.
    /// </summary>
    private Dictionary<long, EventHandler> event_packet_table = new Dictionary<long, EventHandler>();
    /// <summary>
    /// The packet whose last request failed, taken from the upload's UserState; set back to null on
    /// any successful reply.
    /// </summary>
    private static Packet empty_packet;
    private TimeoutWebClient webClient;
    /// <summary>
    /// Completed upload results stored by UploadValuesCompletedEventHandler and drained one per
    /// half second by MessageQueueClientEx.
    /// </summary>
    private static Queue<UploadResultHolder> params_for_active_conn;

    /// <summary>
    /// Starting values for the static state; Awake overwrites several of them, such as serverUrl,
    /// version and packet_number.
    /// </summary>
    static ServerHandler()
	{
        SHARE = false;
        isEnabled = true;
        cache_packets = new Queue<PacketRequest>();
        is_work = false;
        packet_number = 111;
        SkipTimers = false;
        version = System.String.Empty;
        serverTag = System.String.Empty;
        serverUrl = System.String.Empty;
        timeoutSeconds = 0;
        
        empty_packet = null;
        params_for_active_conn = null;
    }

	/// <summary>
	/// Checked in ProcessError: a WebException on a packet whose counter is above 3 stops automatic
	/// retries and shows the connection dialog.
	/// </summary>
	private static int MaxPacketsRetries
    {
        get { return 3; }
    }

    /// <summary>
    /// In debug mode the URL from the config host list is kept and the argument is ignored.
    /// </summary>
    internal static void SetServerUrl(string srv)
    {
        if (!instance.config.m_Debug)
            serverUrl = srv;
    }

    /// <summary>
    /// Returns true when no instance exists yet, so callers made before Awake assume the web client
    /// path.
    /// </summary>
    internal static bool IsWebClientEnabled()
    {
        if (instance == null)
            return true;
        return instance.m_UseWebClient;
    }

    internal static bool IsReleaseBuild()
    {
        return !instance.config.m_Debug;
    }

    /// <summary>
    /// int.Parse throws FormatException on non-numeric text, leaving timeoutSeconds unchanged.
    /// </summary>
    private void SetTimeoutSeconds(string clk)
    {
        timeoutSeconds = int.Parse(clk);
    }

    /// <summary>
    /// Order matters: config is read before serverUrl and referer are chosen, and instance and the
    /// queues must exist before Start launches the coroutines.
    /// </summary>
    private void Awake()
    {
         config = HostConfig.Read();
         SkipTimers = m_SkipTimers;
        if (config.m_Debug)
        {
            serverUrl = config.Hosts[config.ActiveHost];
        }
        else
        {
            // In release mode a non-blank "Server" value in PlayerPrefs replaces the built-in
            // default; a whitespace-only value counts as empty.
            string current_host = PlayerPrefs.GetString("Server", System.String.Empty);
            if (current_host.Trim() == System.String.Empty)
            {
                serverUrl = "http://game-server.example/api/";
                
            }
            else
            {
                serverUrl = current_host;
            }
        }
           
        referer = (RefererInfo) config.Referer;

        SHARE = false;
        version = config.Version;
        
        if (World.UseDebugLog)
            Debug.Log("version ---- " + version);
     
        crash_reports  = new bugreport.Bug();
        instance       = this;
        
        packet_queue        = new Queue<Packet>();
        packet_queue_repeat = new Queue<Packet>();
        is_work             = false;
        packet_number       = 0;
        // WebClient_Reset builds the first TimeoutWebClient and hooks its completion event;
        // SendRequest relies on it being there.
        if (m_UseWebClient)
        {
           
            WebClient_Reset();
            params_for_active_conn = new Queue<UploadResultHolder>();
        }
    }

    //Отправить все кешированные пакеты
    static void SendAllCachePacket()
    {
		// Replaces the web client, cancelling anything in flight. If a failed packet is held, it
		// is re-queued on cache_packets, marked as cached and with its counter raised by one.
		instance.WebClient_Reset();
		
        if (empty_packet != null)
        {
            if (!empty_packet.IsCache())
                empty_packet.AddCache();
            
            
            // counter is what ProcessError compares with MaxPacketsRetries. From 0, four failures
            // raise it to 1, 2, 3 and 4, and on the fifth failure the check 4 > 3 stops retrying.
            empty_packet.counter++;
            EventHandler cb = null;
            
            // The callback is taken out of the table and carried on the request, so SendRequest
            // registers it again under the same ID.
            if (instance.event_packet_table.ContainsKey(empty_packet.GetID()))
            {
                cb = instance.event_packet_table[empty_packet.GetID()];
                instance.event_packet_table.Remove(empty_packet.GetID());
            }
            PacketRequest _pw = new PacketRequest();
            _pw.packet   = empty_packet;
            _pw.callback = cb;
            // use_init false keeps the packet's existing data, so Init is not run again on a
            // retry.
            _pw.use_init = false;
            cache_packets.Enqueue(_pw);
        }
    }
    
    /// <summary>
    /// Only stores the result; parsing and error handling happen later, in ProcessError, called
    /// from the MessageQueueClientEx coroutine.
    /// </summary>
    static void UploadValuesCompletedEventHandler(object sender, UploadValuesCompletedEventArgs e)
    {
        UploadResultHolder wd  = new UploadResultHolder();
        wd.uploadResult = e;
        params_for_active_conn.Enqueue(wd);
    }
    /// <summary>
    /// Puts serverUrl in front of the relative path and passes it with timeoutSeconds to
    /// crash_reports, returning that call's string.
    /// </summary>
    internal static string RequestServer(string url)
    {
        string res = crash_reports._0x531(serverUrl + url, timeoutSeconds);
        return res;
    }
    public static string GetClientVersion()
    {
        return version;
    }

    /// <summary>
    /// Runs only when World.UsePathList is false. Copies two bundled TextAssets into the cached
    /// directory as .bytes files, overwriting earlier copies.
    /// </summary>
    internal static void CacheProgressBarAssets()
    {
        if (!World.UsePathList)
        {
            TextAsset ta = (TextAsset) ResourceCache.Load("progressbarcolored");
            File.WriteAllBytes(ResourcesProc.GetCachedDirectory() + "/progressbarcolored.bytes", ta.bytes);
            ta = (TextAsset) ResourceCache.Load("button_colored");
            File.WriteAllBytes(ResourcesProc.GetCachedDirectory() + "/button_colored.bytes", ta.bytes);

            string ic = ResourcesProc.GetCachedDirectory();
        }
    }

    /// <summary>
    /// Coroutines are started by name, so these strings must match the IEnumerator methods. The web
    /// client path needs two loops: one sends queued requests, the other handles finished ones.
    /// </summary>
    private void Start()
    {
        
        // Must exist before any reply is parsed, since every Enqueue* method appends here.
        actions_queue_cache = new Queue<Action>();
        sp_last_packet = null;
        if (m_UseWebClient)
        {
            StartCoroutine("SendPacketQueue");
            StartCoroutine("MessageQueueClientEx");
        }
        else
        {
            StartCoroutine("MessageQueue");
        }

        StartCoroutine("PacketProc");
        StartClientUpdate();
    }

    private void StartClientUpdate()
    {
        StartCoroutine("ClientUpdate");
    }

    /// <summary>
    /// Fires a logout request through WWW without waiting for it, stops the keep-alive loop and
    /// cancels any web client upload in progress.
    /// </summary>
    private void OnApplicationQuit()
    {
        
        Packet pw = new LogoutPacket();
        pw.Init();
        packetWWW = new WWW(pw.GetUrl(), pw.GetForm());
        
        StopCoroutine("ClientUpdate");

        if ( webClient != null)
        {
             webClient.CancelAsync();
        }
    }


    /// <summary>
    /// Dialog callback that quits the application whichever button was pressed.
    /// </summary>
    private static bool NET_ConnectionFailed_1(System.Object sender, DialogButton eb)
    {
        Application.Quit();
        return true;
    }

    /// <summary>
    /// Callback of the dialog shown after retries give up. On a slot machine screen that did not
    /// open it only goes back. Otherwise Ok re-queues empty_packet, whose counter ProcessError
    /// reset to 0, starting a new round of retries, and Exit quits.
    /// </summary>
    private static bool NET_ConnectionFailed(System.Object sender, DialogButton eb)
    {
        if (ScreenHandler.ActiveScreen is SlotMachineScreen && !((SlotMachineScreen) ScreenHandler.ActiveScreen).IsOpenOk())
        {
            World.GoBack();
            return true;
        }
        if (eb == DialogButton.Ok)
        {
            SendAllCachePacket();
        }
        if (eb == DialogButton.Exit)
        {
            Application.Quit();
            GUIUtility.ExitGUI();
        }
        return true;
    }

    /// <summary>
    /// Drops the held failed packet so that no retry is made for it.
    /// </summary>
    private static void ResetEmptyPacket(object sender, EventArgs e)
    {
        empty_packet = null;
    }

    /// <summary>
    /// Callback for notices not tied to a failed packet: Exit quits, and Ok only closes the dialog.
    /// </summary>
    private static bool ValidateConnectionFailed(System.Object sender, DialogButton eb)
    {
        if (eb == DialogButton.Exit)
        {
            Application.Quit();
            GUIUtility.ExitGUI();
        }
        return true;
    }
    /// <summary>
    /// Builds a modal decorated-frame dialog with the notice icon in a 30% column and the text in a
    /// 70% column; content goes into the markup unchanged.
    /// </summary>
    static DialogWindowData MakeErrorServer(string caption, string content)
    {
        return new DialogWindowData()
        {
            caption = caption,
            content = "<h>\r\n" +
                      "                      <v width=30%;>\r\n" +
                      "                      <f>\r\n" +
                      "                      <i  width=17.6%; height=61.3%; scale=StretchToFill; src=ib_notice;>\r\n" +
                      "                      <f>\r\n" +
                      "                      </v>\r\n" +
                      "                      <v width=70%;>\r\n" +
                      "                      <f>\r\n" +
                      "                      <t text=" + content + ";> \r\n" +
                      "                      <f>\r\n" +
                      "                      </v>\r\n" +
                      "                      </h>",
            heigth = 45, width = 70,
            WindowX = 0.0f, WindowY = 0.0f,
            isModal = true, left = 4, top = 5,
            style = WindowStyle.DecorFrame
        };
    }
    /// <summary>
    /// use_last_packet picks the callback: true lets Ok retry the failed packet, and false lets Ok
    /// only close. Both variants offer Ok and Exit.
    /// </summary>
    internal static void ShowNoticeDialog(string caption, string text, bool use_last_packet)
    {
        DialogCallback ev_params_changed;
        if (use_last_packet)
            ev_params_changed = new DialogCallback(NET_ConnectionFailed);
        else
            ev_params_changed = new DialogCallback(ValidateConnectionFailed);

        World.ShowDialog("ib_notice", caption, text,
                        new System.Collections.ArrayList()
						{
						    DialogButton.Ok,
						    DialogButton.Exit
						}
                        , null, ev_params_changed, SoundKind.ui_negative, null, 9999, null
                        );
    }


    /// <summary>
    /// Handles one finished upload. An error keeps the packet in empty_packet and either re-queues
    /// it or shows the connection dialog once the retry limit is passed or on an HTTP protocol
    /// error. Success parses the reply and clears IsReady so SendPacketQueue may send the next
    /// request.
    /// </summary>
    private void ProcessError(UploadResultHolder wd)
    {
        // The lock taken when the packet was queued is released first, whatever the outcome.
        IxtaFen.ElementBase.NamedLocks.Remove("ServerHandler");
         
        if (wd == null || wd.uploadResult == null)
        {
            if (World.UseDebugLog)
                Debug.LogError("wd == null || wd.data == null");
            return;
        }


        if (wd.uploadResult.Error != null)
        {
			// Drops every named lock, not only this handler's.
			IxtaFen.ElementBase.NamedLocks.Clear();
			
			
            Packet __packet = (Packet) wd.uploadResult.UserState;
            empty_packet = __packet;
            
            if (World.UseDebugLog)  Debug.LogError(wd.uploadResult.Error.GetType());
            // Errors that are not a WebException skip the retry-limit check and are always
            // re-queued; their counter still grows in SendAllCachePacket.
            if ( !(wd.uploadResult.Error is WebException) )//HTTP
            {
                if (World.UseDebugLog)  Debug.LogError(wd.uploadResult.Error.GetType());

                if (World.UseDebugLog)  Debug.LogError("TRY");
                SendAllCachePacket();
                IxtaFen.ElementBase.NamedLocks.Clear();
                return;
            }

            WebException e = (WebException)wd.uploadResult.Error;
            
			if (World.UseDebugLog) Debug.LogError("TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT 0" + e.Status);
            
            // Here resend means retries stop and the user is asked. With counter at 4 the check 4
            // > 3 is true, so the counter restarts at 0 and pending retries are discarded.
            bool resend = empty_packet.counter > MaxPacketsRetries;
            
            if (resend)
            {
                empty_packet.counter = 0;
                cache_packets.Clear();
            }
            string _caption         = String.Empty;
            string _content         = String.Empty;
            bool Internet_problem   = false;
            bool use_connection     = true;
            switch (e.Status)
            {
                // An HTTP error response always ends automatic retries: resend is forced true, so
                // the dialog is shown whatever the counter.
                case WebExceptionStatus.ProtocolError:
                    IxtaFen.ElementBase.NamedLocks.Clear();
                    use_connection = false;
                    Internet_problem = true;
                    resend = true;
                   
                    // The response body is read only to log it and to report it through
                    // ErrorReportException together with the packet's type and URI.
                    if (wd.uploadResult != null && e.Response != null){
                        Stream memstream = e.Response.GetResponseStream();
                        StreamReader sr = new StreamReader(memstream);
                        string info = sr.ReadToEnd();
                        if(info == null)	info = "NULL";

                        sr.Close(); memstream.Close(); memstream.Dispose();
			
                        if (World.UseDebugLog) Debug.LogError("serv -- " + info);

                        ErrorReportException.SentFormattedMSG("WebExceptionStatus.ProtocolError  = " + info,"pc = " + empty_packet.GetType() +" " + empty_packet.GetURI());
                    }
				  
                    break;
                // Every other status, default included, is treated as a connection problem, and
                // only the counter decides between a retry and the dialog.
                case WebExceptionStatus.ConnectFailure:
                    Internet_problem = true;
                    break;
                case WebExceptionStatus.ConnectionClosed:
                    Internet_problem = true;
                    break;
                case WebExceptionStatus.Timeout:
                    Internet_problem = true;
                    break;
				case WebExceptionStatus.ReceiveFailure:
                    Internet_problem = true;
                    break;
                case WebExceptionStatus.NameResolutionFailure:
                          Internet_problem = true;
                          break;
                 case WebExceptionStatus.UnknownError:
                    Internet_problem = true;
                    break;
                 default:
                    Internet_problem = true;
                    break;
			}
                // Internet_problem is set in every case above, so resend alone decides: the dialog
                // when true, another retry through SendAllCachePacket when false.
                if (resend)
                {
                    if (Internet_problem)
                    {
                        // A Locale lookup that returns an empty string falls back to the English
                        // text.
                        _caption = Locale.GetText(1174);
                        if (_caption == String.Empty)
                            _caption = "Internet problem";

                        _content = Locale.GetText(1175);
                        if (_content == String.Empty)
                            _content = "There was a problem with your internet connection. Please check your settings. This is online game and it requires a permanent internet connection.";
                        ShowNoticeDialog(_caption, _content, true);
                    }
                }
                else
                {
                    if (use_connection)
                        SendAllCachePacket();
                }
        }
        else
        {
            // Success: the held failed packet is forgotten and the raw reply bytes are decoded to
            // text.
            empty_packet = null;
            
            System.IO.MemoryStream memstream = new System.IO.MemoryStream(wd.uploadResult.Result);
            StreamReader sr = new StreamReader(memstream);
            string info = sr.ReadToEnd();
            
            sr.Close(); memstream.Close(); memstream.Dispose();
			
            if (World.UseDebugLog) Debug.LogError("SERVER = " + info);
            
            // Clearing IsReady lets SendPacketQueue dispatch the next queued request; only this
            // success branch clears it.
            IsReady = false;
            // A body containing "internal server" or "404 not found" counts as a failure: locks
            // are released, dialog 106 opens, and the thrown exception is caught and logged by
            // MessageQueueClientEx.
            if (ParseServerMsg(info) == true)
            {
                // The reply's packet becomes sp_last_packet, which the parsing methods use for its
                // ID, model name and type.
                sp_last_packet = (Packet) wd.uploadResult.UserState;
                ParseServerIncMsgEx(info);
            }
            else
            {
                _ResendPacketsList();
                ScreenBase.OpenDialogWindow(106);
                throw new Exception(" HTML ");
            }
            // Runs after parsing: clears the "packet" flag set by ResendAnswer and releases this
            // handler's lock.
            _ResendPacketsList();
        }
    }


    /// <summary>
    /// Seconds between ClientUpdate ticks.
    /// </summary>
    [SerializeField] private int m_IntervalUpdate = 300;
    /// <summary>
    /// Idle marker for ClientUpdate: SendRequest sets it to 0, and a tick with no send in between
    /// sets it to 1.
    /// </summary>
    private float _cache_time = 0.0f;
    /// <summary>
    /// Busy flag, true while a request from service_packets awaits its reply; PacketProc retries do
    /// not check it.
    /// </summary>
    private bool IsReady = false;
    /// <summary>
    /// New requests from QueuePacket, sent one at a time by SendPacketQueue.
    /// </summary>
    private Queue<PacketRequest> service_packets = new Queue<PacketRequest>();
    private Queue<Packet> packet_queue;
    private Queue<Packet> packet_queue_repeat;


    /// <summary>
    /// Every half second sends at most one request, because IsReady is set before SendRequest and
    /// stays true until a successful reply clears it.
    /// </summary>
    private IEnumerator SendPacketQueue()
    {
        while (true)
        {
            while (service_packets.Count > 0 && !IsReady )
            {
                IsReady = true;
                PacketRequest _pw_ = service_packets.Dequeue();
				SendRequest(_pw_);
            } 
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Posts one packet asynchronously with the packet as UserState, so the result can be matched
    /// to its packet later. Blank packets are dropped on the start-game skin or for temporary
    /// users, as in QueuePacket.
    /// </summary>
    internal void SendRequest(PacketRequest pw)
    {
        if (pw.packet.GetType() == typeof(BlankPacket))
        {
            if (StyleSkinManager.bUseStartGameSkin || World.IsTempUser())
                return;
        }

        if (pw.use_init)
            pw.packet.Init();
        
        // A cached packet is a retry: ResendAnswer takes the server lock again and sets the
        // "packet" flag.
        if (pw.packet.IsCache())
            ResendAnswer();
        
        RequestData web_client = new RequestData();

        web_client._data = pw.packet.GetDataParams();
        web_client.RequestPacket = pw.packet;
       
        web_client.m_uri = new Uri(pw.packet.GetURI());
        // Any send counts as activity for ClientUpdate's keep-alive.
        _cache_time = 0.0f;
        
        webClient.UploadValuesAsync(web_client.m_uri,"POST" ,web_client._data, web_client.RequestPacket);

        // Results are handled only on a later coroutine pass, so the callback is registered before
        // its reply is parsed.
        if (!event_packet_table.ContainsKey(pw.packet.GetID()))
            event_packet_table.Add(pw.packet.GetID(),pw.callback);
    }
    
    /// <summary>
    /// Non-blank packets take the "ServerHandler" named lock here; ProcessError or
    /// _ResendPacketsList releases it.
    /// </summary>
    internal void QueuePacket(PacketRequest pw)
    {
        if (pw.packet.GetType() == typeof(BlankPacket))
        {
            if (StyleSkinManager.bUseStartGameSkin || World.IsTempUser())
                return;
        }
        else
        {
            AddServerLock();
        }
         service_packets.Enqueue(pw);
        
    }

    /// <summary>
    /// The old client is cancelled, unhooked from UploadValuesCompletedEventHandler and disposed
    /// before a new one is created and hooked up.
    /// </summary>
    private void WebClient_Reset()
    {
        if (webClient != null)
        {
            webClient.CancelAsync();
            webClient.UploadValuesCompleted -=  UploadValuesCompletedEventHandler;
            webClient.Dispose();
            webClient = null;
        }
        webClient         = new TimeoutWebClient();
        webClient.UploadValuesCompleted += UploadValuesCompletedEventHandler;
    }
    
    internal static string GetSessionKey()
    {
        return string.Empty;
    }
    

    /// <summary>
    /// Queues a packet without a callback, with Init run before sending; requires instance to be
    /// set.
    /// </summary>
    internal static void SendPacket(Packet pc)
    {
        PacketRequest pw = new PacketRequest();
        pw.packet = pc;
        pw.callback = null;
        pw.use_init = true;
        instance.QueuePacket(pw);
    }
    /// <summary>
    /// Like SendPacket with a callback, but it silently does nothing when no instance exists.
    /// </summary>
    internal static void SendPacketWithHandler(Packet pc, EventHandler evnt)
    {
        if (instance == null)
        {
            return;
        }
       
            PacketRequest pw       = new PacketRequest();
            pw.packet   = pc;
            pw.callback = evnt;
            pw.use_init = true;
            instance.QueuePacket(pw);
    }
    /// <summary>
    /// With use_init false the packet's current data is sent without calling Init.
    /// </summary>
    internal static void SendPacketWithInit(Packet pc, EventHandler evnt, bool use_init)
    {
        PacketRequest pw = new PacketRequest();
        pw.packet = pc;
        pw.callback = evnt;
        pw.use_init = use_init;
        instance.QueuePacket(pw);
    }
    /// <summary>
    /// Turns every key of a reply table into an Action. The callback goes to a key only when the
    /// packet does not claim it through UseEvent and the key is "errorID" or appears in the
    /// packet's model name. An empty table still fires the callback through a SignalAction.
    /// </summary>
    internal static void EnqueueVariables(Dictionary<string, object> ht_table, EventHandler evnt, Packet pc, bool from_vars)
    {
        string[] keys = new string[ht_table.Keys.Count];
        
        if (keys == null || keys.Length == 0)
        {
            EnqueueEventOnly(evnt);
            return;
        }
        ht_table.Keys.CopyTo(keys, 0);

        for (int i = 0; i < keys.Length; i++)
        {
            EventHandler e = null;
            if (!pc.UseEvent(keys[i]))
            {
                
                if (keys[i] == "errorID")
                    e = evnt;
                else
                    e = pc.GetModelName().Contains(keys[i]) ? evnt : null;
            }
            
            // Each Action receives the whole table, not just its own value; keys for which Create
            // returns null are skipped.
            Action cp = Action.Create(keys[i], ht_table, e , from_vars, pc);
            if (cp == null)
                continue;
            
            actions_queue_cache.Enqueue(cp);
        }
    }   
    
    /// <summary>
    /// Builds a single Action for one command name, with the same callback rule as EnqueueVariables
    /// except for the "errorID" case.
    /// </summary>
    internal static void EnqueueCommand(string cmd, Dictionary<string, object> ht_table, EventHandler evnt, Packet pc,bool from_vars)
    {
        
        EventHandler e = null;
            
        if (!pc.UseEvent(cmd))
            e = pc.GetModelName().Contains(cmd) ? evnt:null;
        
        Action cp = Action.Create(cmd, ht_table, e , from_vars, pc);
        if (cp == null)
            return;
        
        actions_queue_cache.Enqueue(cp);
    }   
    /// <summary>
    /// Queues an action that only signals the callback, for replies with nothing else to apply.
    /// </summary>
    internal static void EnqueueEventOnly(EventHandler evnt)
    {
        Action cp = new SignalAction(evnt);	
        actions_queue_cache.Enqueue(cp);
    }
    
    internal static string GetDeviceUniqueId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
    
    bool _sending_packetWWW = false;
    
    int total_send = 0;
    /// <summary>
    /// Frame time PacketProc has gathered toward SYSTIME_WAITING before the next retry.
    /// </summary>
    private float _time_request = 0.0f;
    /// <summary>
    /// Handles one completed upload per half second; exceptions from ProcessError, including the
    /// one it throws for a rejected body, are logged and the loop continues.
    /// </summary>
    IEnumerator MessageQueueClientEx()
    {
        if (!m_UseWebClient)
            yield break;

        while (true)
        {
            if (params_for_active_conn.Count > 0)
            {
                UploadResultHolder _message = params_for_active_conn.Dequeue();
                try
                {
                    ProcessError(_message);
                }
                catch (Exception ex)
                {
                    if (World.UseDebugLog) Debug.LogError(ex);
                }
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Each wait pass adds one frame's Time.deltaTime to _time_request until it reaches
    /// SYSTIME_WAITING. One retry is then sent straight through SendRequest, outside the IsReady
    /// check.
    /// </summary>
    IEnumerator PacketProc()
    {
        while (true)
        {
            if (cache_packets.Count > 0)
            {
                while (_time_request < SYSTIME_WAITING)
                {
                    _time_request += Time.deltaTime;
                    yield return new WaitForSeconds(0.1f);
                }

                // Reset so that the next retry waits again.
                _time_request       = 0;
                PacketRequest _cache_packet    = cache_packets.Dequeue();
                SendRequest(_cache_packet);
        
                if (World.UseDebugLog)  Debug.LogError( " SEND  CACHE PACKET " + _cache_packet.packet.counter+" "+_cache_packet.packet.GetType()+ " " + _cache_packet.packet.GetDbgInf());
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Case-insensitive check of the body: a reply containing either phrase is rejected, and
    /// everything else passes.
    /// </summary>
    private bool ParseServerMsg(string server_res)
    {
        if (server_res.ToLower().Contains("internal server"))
            return false;
        return !server_res.ToLower().Contains("404 not found");
    }

    Packet sp_last_packet = null;
    /// <summary>
    /// Parses a successful reply for sp_last_packet. The packet's callback is taken out of
    /// event_packet_table first and passed along with the commands, and the literal reply "exit"
    /// only fires it. Otherwise the reply must decode to a JSON object whose keys are dispatched
    /// one by one.
    /// </summary>
    void ParseServerIncMsgEx(string server_res)
    {
        
        // An empty reply returns before the callback is taken out, so the callback stays
        // registered under the packet ID.
        if (server_res == null || server_res == String.Empty)
            return;
        

        long _event_packet_id   = sp_last_packet.GetID();
		EventHandler mev = null;
		if (event_packet_table.ContainsKey(_event_packet_id))
		{
			mev = event_packet_table[_event_packet_id];
			event_packet_table.Remove(_event_packet_id);
		}
		
        if (server_res == "exit")
        {
             if (mev != null)
				 mev(null, null);
            return;
        }
		
        // The cast throws if the decoded reply is not an object table; MessageQueueClientEx
        // catches it.
        Dictionary<string, object> ht_table_l1 = (Dictionary<string, object>) JsonParser.JsonDecode( server_res );
		
        foreach (KeyValuePair<string, object> u in ht_table_l1)
        {
            if (u.Key == "type")
            { //Тип, не обрабатываем
                
            }
            else if (u.Key == "vars")
            {
                // The whole response is passed on, and ConnectionParamsChanged reads "vars" from
                // it.
                if (u.Value == null)
                    continue;
                
                ConnectionParamsChanged(ht_table_l1,mev);
            }
            else
            {
                string _key = u.Key;
                Dictionary<string, object> ht_table = new Dictionary<string, object>();
                
                // "last_events" is wrapped in a table under its own name. "users_online" is
                // applied to World directly and leaves the table empty. Any other object value
                // becomes the table, while scalar values leave it empty, so apart from "time"
                // nothing is queued for them.
                if (_key == "last_events")
                {
                    ht_table = new Dictionary<string, object>()
                    {
                        { _key, (ArrayList) u.Value}
                    };
                }
                else
                if (_key == "users_online")
                {
                    
                    // The (int) unboxing throws unless the value is a boxed int.
                    World.SetCurrentLevel((int)u.Value);
                }
				else
			    if (u.Value.GetType() == typeof(Dictionary<string, object>))
                {
                    ht_table = (Dictionary<string, object>)u.Value;
                }	
				
				if(_key == "time")
				{
				 	ht_table.Add(u.Key, u.Value);
				   EnqueueCommand(_key, ht_table, mev,sp_last_packet,false);
				}
                if (_key == "current_user")
                {
                    // For "current_user" the command gets the nested "user" table; a missing
                    // "user" key throws KeyNotFoundException.
                    ht_table = (Dictionary<string, object>)ht_table["user"];
                }
                
                 // Empty tables are skipped, so keys without usable data produce no command.
                 if (ht_table.Count != 0)
                    EnqueueCommand(_key, ht_table, mev,sp_last_packet,false);
            }
        }
    }

    /// <summary>
    /// Dispatches the "vars" part of a reply. A list gives one EnqueueVariables pass per table
    /// element, and an empty list only fires the callback. A table is split into named commands, or
    /// into per-key variables when none of current_user, user, opponent and user_items is present.
    /// </summary>
    void ConnectionParamsChanged(Dictionary<string, object> serv_resp,EventHandler resp)
    {
        System.Type _type = serv_resp["vars"].GetType();
        
        if (_type.Equals(typeof (ArrayList))) //array
        {
            ArrayList tl_l2 = (ArrayList)serv_resp["vars"];
            
            if (tl_l2.Count != 0)
            {
                // The foreach cast throws InvalidCastException for an element that is not a table;
                // null elements are skipped.
                foreach (Dictionary<string, object> table_l3 in tl_l2)
                {
                    if (table_l3 == null)
                    {
                        continue;
                    }
                    EnqueueVariables(table_l3, resp,sp_last_packet,true);
                }
            }
            else
            {
                EnqueueEventOnly(resp);	
            }
            //else do nothing.
        }
        else //hashtable
        {
            
            Dictionary<string, object> ht_table = (Dictionary<string, object>)serv_resp["vars"];
			
			// A friends packet whose reply lacks its list fires the callback at once and queues
			// nothing; with no callback it falls through to the normal handling.
			if((sp_last_packet is FriendsListPacket && !ht_table.ContainsKey("friends")) ||
               (sp_last_packet is FriendsEventsPacket && !ht_table.ContainsKey("friends_events")))
			{
				if(resp != null)
				{
					resp(null,null);
					return;
				}
			}
			// An empty table queues nothing and does not fire the callback.
			if(ht_table.Count == 0)
				return;
			
            bool use_user = ht_table.ContainsKey("current_user");
            bool use_user_simple = ht_table.ContainsKey("user");
            bool use_opponent = ht_table.ContainsKey("opponent");
            bool use_items = ht_table.ContainsKey("user_items");
            bool use_prices = ht_table.ContainsKey("prices");
			
            if (use_prices)
			{
				EnqueueCommand("prices", ht_table, resp,sp_last_packet,true);
			}
            if (use_user)
            {
                // current_user is unwrapped twice, through current_user and then user, and only
                // that inner table is passed; the other commands receive the whole vars table.
                Dictionary<string, object> __t = (Dictionary<string, object>)ht_table["current_user"];
                Dictionary<string, object> _t  = (Dictionary<string, object>)__t["user"];
                EnqueueCommand("current_user",_t, resp,sp_last_packet,true);
            }
            if (use_user_simple)
            {
                EnqueueCommand("user", ht_table, resp,sp_last_packet,true);
            }
            if (use_opponent)
            {
                Dictionary<string, object> op_info = (Dictionary<string, object>)ht_table["opponent"];
                
                EnqueueCommand("opponent", ht_table, resp,sp_last_packet,true);
            }
            if (use_items)
            {
                EnqueueCommand("user_items", ht_table, resp,sp_last_packet,true);
            }
            // "prices" is not part of this test, so a table with prices and none of these four
            // keys gets both the prices command and the per-key pass.
            if (
                !use_user   &&  
                !use_opponent &&
                !use_items &&
                !use_user_simple
            )
            {
                EnqueueVariables(ht_table, resp,sp_last_packet,true);	
            }
        }
    }

    private void _ResendPacketsList()
    {
        World.Instance.GameStateHolder.SetFlag("packet", false);
        IxtaFen.ElementBase.NamedLocks.Remove("ServerHandler");
    }
    
    /// <summary>
    /// Marks a request as in progress again by taking the named lock and setting the "packet" flag.
    /// </summary>
    void ResendAnswer()
    {
        AddServerLock();
        World.Instance.GameStateHolder.SetFlag("packet", true);
    }

    private void AddServerLock()
    {
        IxtaFen.ElementBase.NamedLocks.Add("ServerHandler", 0);
    }
    
    /// <summary>
    /// Takes the next packet from packet_queue_repeat under a lock on that queue and sends it
    /// through WWW; Dequeue throws if the queue is empty.
    /// </summary>
    private void _ResendPacket()
    {
        lock(packet_queue_repeat)
        {
            _sending_packetWWW = true;
            sp_last_packet = packet_queue_repeat.Dequeue();
            if (World.UseDebugLog) Debug.LogWarning("REPEAT packet = " + sp_last_packet.ToString());
            packetWWW = new WWW(sp_last_packet.GetUrl(), sp_last_packet.GetForm());
            
            if (World.UseDebugLog) Debug.Log("REPEAT: www= url=" + packetWWW.url + " " + sp_last_packet.ToString() + " " + World.GetCurrentScreenId());
            ResendAnswer();
        }
    }

    /// <summary>
    /// Keep-alive loop: each tick arms _cache_time or, if it is still armed, sends a BlankPacket.
    /// With 300 s ticks: armed at 300, a request at 450 clears it, re-armed at 600, and with no
    /// further traffic a blank packet goes out at 900. Merchant screen ticks are skipped.
    /// </summary>
    IEnumerator ClientUpdate()
    {
	    while (true)
	    {
            yield return new WaitForSeconds (m_IntervalUpdate);

            ScreenBase screen = World.GetCurrentScreen();
            if (screen != null && screen.ScreenID == ScreenId.merchant)
                continue;

            if (_cache_time != 0.0f)
            {
                _cache_time = 0.0f;
                // Sent only once World data is ready; QueuePacket may still drop it on the
                // start-game skin or for temporary users.
                if (World.isDataReady)
                    SendPacketWithHandler(new BlankPacket(), null);
            }
            else
            {
                _cache_time = 1.0f;
            }
        }
    }
    
}
