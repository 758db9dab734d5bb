using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using UnityEngine;
using IxtaFen;

public partial class World : MonoBehaviour
{
	//--------------------------------------------------------------------------

	/// <summary>
	/// Posts the request handler.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='eventData'>
	/// Event data.
	/// </param>
	private void OnLoginClicked(System.Object sender, ElementEventArgs eventData) {
		if (eventData.elementText == "completed") {
			// Достаем имя-авторизованного юзера
			m_Facebook.Request(OnFacebookUserAnswer, "me", null, "GET");
		}
	}

	/// <summary>
	/// Me the specified sender and eventData.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='eventData'>
	/// Event data.
	/// </param>
	private void OnFacebookUserAnswer(System.Object sender, ElementEventArgs eventData) {
		object fb = JsonParser.JsonDecode(eventData.elementText);

		if (UseDebugLog) {
			UnityEngine.Debug.LogWarning(">>>>>>>>>>>>>>>... " + fb.GetType());
		}

		// The reply must decode to a JSON object; a cast to the dictionary type is required here.
		Dictionary<String, object> body = (Dictionary<String, object>) JsonParser.JsonDecode(eventData.elementText);
		if (body != null && body.ContainsKey("id")) {
			String token = m_Facebook.GetAccessToken();
			String id = (String) body["id"];

			Packet sn = new FacebookLoginPacket(id, token);

			if (UseDebugLog)
				UnityEngine.Debug.LogWarning(id);

			ServerHandler.SendPacket(sn);
			// The feed request gets the pending message before it is cleared, so each message is
			// handed over once.
			m_Facebook.StartRequestFeed(PendingFeedMessage);
			PendingFeedMessage = string.Empty;
		}
	}

	/// <summary>
	/// Gets the name of the build.
	/// </summary>
	/// <returns>
	/// The build name.
	/// </returns>
	/// <param name='build'>
	/// Build.
	/// </param>
	internal static String GetBuildLabel(BuildingType build)
	{
		// Building types that are not listed fall back to the arena label.
		ClientTextId BtnKeys = ClientTextId.BTN_ARENA;
		switch (build)
		{
			// CASTEL BUILDINGS
			case BuildingType.arena:		BtnKeys = ClientTextId.BTN_ARENA;			break;
			case BuildingType.cage:		BtnKeys = ClientTextId.BTN_CAGE;			break;
			case BuildingType.forge:		BtnKeys = ClientTextId.BTN_FORGE;			break;
			case BuildingType.gold_treasury:	BtnKeys = ClientTextId.BTN_TREASURY_GOLD;		break;
			case BuildingType.golden_mine:	BtnKeys = ClientTextId.BTN_GOLDMINE;		break;
			case BuildingType.guard:		BtnKeys = ClientTextId.BTN_GUARD;			break;
			case BuildingType.information_board:	BtnKeys = ClientTextId.BTN_INFBOARD;		break;
			case BuildingType.landscape:	BtnKeys = ClientTextId.BTN_LANDSCAPE;		break;
			case BuildingType.market:		BtnKeys = ClientTextId.BTN_MARKET;		break;
			case BuildingType.merchant:	BtnKeys = ClientTextId.BTN_MERCHANT;		break;
			case BuildingType.road:		BtnKeys = ClientTextId.BTN_HIGHROAD;		break;
			case BuildingType.shrooms_cave:	BtnKeys = ClientTextId.BTN_SHROOMSCAVE;		break;
			case BuildingType.shrooms_dealer:	BtnKeys = ClientTextId.BTN_DEALER;		break;
			case BuildingType.shrooms_treasury:	BtnKeys = ClientTextId.BTN_TREASURYSHROOMS;	break;
			case BuildingType.stable:		BtnKeys = ClientTextId.BTN_STABLE;		break;
			case BuildingType.tavern:		BtnKeys = ClientTextId.BTN_TAVERN;		break;
			case BuildingType.tower:		BtnKeys = ClientTextId.BTN_TOWER;			break;
			case BuildingType.treasury:	BtnKeys = ClientTextId.BTN_TREASURY;		break;
			case BuildingType.wall:		BtnKeys = ClientTextId.BTN_WALLS;			break;
		}
		return Locale.GetText(BtnKeys);
	}

	/// <summary>
	/// Gets the name of the stat.
	/// </summary>
	/// <returns>
	/// The stat name.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	internal static String GetStatLabel( SkillType id ) {

		switch ( id ) {
			case SkillType.agility: return Locale.GetText(ClientTextId.LBL_AGILITY);
			case SkillType.attack: return Locale.GetText(ClientTextId.LBL_ATTACK);
			case SkillType.defence: return Locale.GetText(ClientTextId.LBL_DEFENCE);
			case SkillType.health: return Locale.GetText(ClientTextId.LBL_HEALTH);
			case SkillType.luck: return Locale.GetText(ClientTextId.LBL_LUCK);
		}

		// Skills that are not listed give an empty label.
		return String.Empty;
	}

	//--------------------------------------------------------------------------

	private IEnumerator UnloadUnUsed(){
    	// The coroutine resumes once the asset unload has finished.
    	yield return Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// ShowDialogNotice
	/// </summary>
	/// <param name="wp">Wp.</param>
	internal static void ShowDialog( DialogRequest wp ) {

		ShowDialog( 	wp.Title, 
						wp.Message,
						wp.Hint,
						wp.Links, 
						wp.Parameters, 
						wp.Layout, 
						wp.sound,
						wp.Tag,
						wp.Code, 
						wp.Dialog );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='returnParametr'>
	/// Return parametr.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, String text, 
										ArrayList arrayListButtons,
										SoundKind sound, object returnParametr )
	{
		ShowDialog( image_name, caption, text,
					arrayListButtons, null,
					null, sound, returnParametr, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	internal static void ShowDialog(String image_name, String caption, String text, ArrayList arrayListButtons, SoundKind sound) {
		ShowDialog( image_name, caption, text,
					arrayListButtons, null,
					null, sound, null, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='returnParametr'>
	/// Return parametr.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, 
										String text, 
										SoundKind sound,
										object returnParametr )
	{
		ShowDialog( image_name, caption, text,
					null, null,
					null, sound, returnParametr, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, 
										String text,
										SoundKind sound ){
		
		ShowDialog( image_name, caption, text,
					null, null,
					null, sound, null, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='returnParametr'>
	/// Return parametr.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, 
										String text,
										DialogCallback DialogDelegate,
										SoundKind sound,
										object returnParametr )
	{
		ShowDialog( image_name, caption, text,
					null, null, 
					DialogDelegate, sound, returnParametr, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, 
										String text,
										DialogCallback DialogDelegate,
										SoundKind sound ){
		
		ShowDialog( image_name, caption, text,
					null, null, 
					DialogDelegate, sound, null, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='returnParametr'>
	/// Return parametr.
	/// </param>
	internal static void ShowDialog( 	String image_name, String caption, String text, ArrayList arrayListButtons,
										DialogCallback DialogDelegate, SoundKind sound, object returnParametr ){
		
		ShowDialog( image_name, caption, text, arrayListButtons, null, 
					DialogDelegate, sound, returnParametr, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='wnd_custom_id'>
	/// Wnd_custom_id.
	/// </param>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='returnParametr'>
	/// Return parametr.
	/// </param>
	internal static void ShowDialog( int wnd_custom_id, string image_name, string caption, string text, ArrayList arrayListButtons,
										DialogCallback DialogDelegate, SoundKind sound, object returnParametr ){
		
		ShowDialog( image_name, caption, text, arrayListButtons, null, 
					DialogDelegate, sound, returnParametr, wnd_custom_id, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, 
										String text,
										ArrayList arrayListButtons,
										DialogCallback DialogDelegate,
										SoundKind sound ){
		
		ShowDialog( image_name, caption, text,
					arrayListButtons, null, 
					DialogDelegate, sound, null, 0, null );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='text'>
	/// Text.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='_custom'>
	/// _custom.
	/// </param>
	internal static void ShowDialog( 	String image_name,
										String caption, 
										String text,
										ArrayList arrayListButtons,
										DialogCallback DialogDelegate,
										SoundKind sound,
										DialogWindowData _custom ){
		
		ShowDialog( image_name, caption, text,
					arrayListButtons, null, 
					DialogDelegate, sound, null, 0, _custom );
	}

	/// <summary>
	/// Shows the dialog.
	/// </summary>
	/// <param name='image_name'>
	/// Image_name.
	/// </param>
	/// <param name='caption'>
	/// Caption.
	/// </param>
	/// <param name='parametrs'>
	/// Parametrs.
	/// </param>
	/// <param name='arrayListButtons'>
	/// Array list buttons.
	/// </param>
	/// <param name='DialogDelegate'>
	/// Dialog delegate.
	/// </param>
	/// <param name='sound'>
	/// Sound.
	/// </param>
	/// <param name='returnParametr'>
	/// Return parametr.
	/// </param>
	/// <param name='wnd_custom_id'>
	/// Wnd_custom_id.
	/// </param>
	/// <param name='_custom'>
	/// _custom.
	/// </param>
	internal static void ShowDialog( 	String image_name, string caption, String text, ArrayList arrayListButtons,
										Dictionary<String, object> parametrs, DialogCallback DialogDelegate, 
										SoundKind sound, object returnParametr, int wnd_custom_id, DialogWindowData _custom ){
		
		// A template passed in is changed in place. Its placeholders are used up, so the same
		// instance will not substitute again.
		DialogWindowData def_custom = _custom != null ? _custom : CreateDefaultDialog();
		DialogOptions winEvents = new DialogOptions();

		// 147 is the default window id. Only a positive wnd_custom_id replaces it.
		winEvents.WindowId = 147;

		if ( wnd_custom_id > 0 )
			winEvents.WindowId = wnd_custom_id;

		// The image placeholder is replaced before the text is inserted, so text that contains
		// "ib_notice" is left unchanged.
		if ( image_name != String.Empty )
			def_custom.content = def_custom.content.Replace("ib_notice", image_name);

		if ( parametrs != null ) {
			winEvents.UseHtmlParams = true;
			winEvents.HtmlParams = parametrs;
		}

		if ( arrayListButtons != null ) {
			winEvents.ButtonList = arrayListButtons;
			winEvents.ShowButton = true;
		} else {
			winEvents.ButtonList = new ArrayList();
			winEvents.ButtonList.Add( DialogButton.Ok );
		}

		def_custom.fxsound = sound.ToString();
		def_custom.caption = caption;
		def_custom.content = def_custom.content.Replace( "&parametr", text );
		winEvents.Template = def_custom;

		if ( DialogDelegate != null )
			winEvents.SetHost( DialogDelegate );

		if ( returnParametr != null)
			winEvents.Tag = returnParametr;

		DialogController md = new DialogController( winEvents );

		ScreenBase.OpenDialog( ( md ) );
	}

	/// <summary>
	/// Gets the default custom parameters.
	/// </summary>
	/// <returns>
	/// The default custom parameters.
	/// </returns>
	internal static DialogWindowData CreateDefaultDialog() {

		// A new instance is built on each call, so changes made by one dialog do not reach the
		// next.
		DialogWindowData custom = new DialogWindowData();

		// "ib_notice" and "&parametr" are placeholders that ShowDialog replaces with the image
		// name and the text.
		custom.content = 	"<h>\r\n" +
							"                       <v width=35%;>\r\n" +
							"                          <f>\r\n" +
							"                          <i  width=17.6%; height=53.6%; scale=StretchToFill; src=ib_notice;>\r\n" +
							"                          <f>\r\n" +
							"                          </v>\r\n" +
							"                          <v width=60%;>\r\n" +
							"                             <f>\r\n" +
							"                             <t text=&parametr;>\r\n" +
							"                             <f>\r\n" +
							"                          </v>\r\n" +
							"                    </h>";

		custom.heigth = 50;
		custom.width = 70;

		// Screen type 0 gets a larger window, 85 by 60 instead of 70 by 50.
		if (ScreenScaler.GetScreenType() == 0 ) {
			custom.width = 85;
			custom.heigth = 60;
		}

		custom.WindowX = 0;
		custom.WindowY = 0;

		custom.left = 4;
		custom.top = 5;

		custom.style = WindowStyle.DecorFrame;
		custom.isModal = true;

		return custom;
	}

	/// <summary>
	/// Gets the message no memory.
	/// </summary>
	/// <returns>
	/// The message no memory.
	/// </returns>
	/// <param name='size'>
	/// Size.
	/// </param>
	internal static String GetLowDiskSpaceMessage( int size ) {

		String msgNoMemory = Locale.GetText( 1224 );

		if ( msgNoMemory == string.Empty )
			msgNoMemory = "Not enough disk space or can't access the device storage. [n:]  Free up disk space &freespace" + 
							" [c:#feb7b5ff]Mb or  check if your SD card is in place or the device is not being used as USB storage. and restart the application.";

		// The size is written in the highlight colour. For example, 300 becomes
		// "[c:#feb7b5ff]300".
		msgNoMemory = msgNoMemory.Replace( "&freespace", ( "[c:#feb7b5ff]" + size.ToString ()) );

		return msgNoMemory;
	}

	/// <summary>
	/// Gets the msg no memory caption.
	/// </summary>
	/// <returns>
	/// The msg no memory caption.
	/// </returns>
	internal static String GetErrorTitle() {

		String msgNoMemCption = Locale.GetText( 1225 );

		if ( msgNoMemCption == string.Empty )
			msgNoMemCption = "Error";

		return msgNoMemCption;
	}

	/// <summary>
	/// Updates the size load.
	/// </summary>
	/// <param name='size_loaded'>
	/// Size_loaded.
	/// </param>
	/// <param name='size_total'>
	/// Size_total.
	/// </param>
	/// <param name='i'>
	/// The alpha component.
	/// </param>
	/// <param name='size'>
	/// Size.
	/// </param>
	/// <param name='bar'>
	/// Bar.
	/// </param>
	private void UpdateSizeLoad( 	ref float size_loaded, int size_total,
									int i, int size, ProgressBarColored bar ) {

		// Bytes are converted to megabytes. For example, 5242880 bytes adds 5.0.
		size_loaded += ( ( size ) / 1048576f );
	}

	/// <summary>
	/// Saves the pack data to the file of the link.
	/// </summary>
	/// <param name='wl'>
	/// Wl.
	/// </param>
	/// <param name='arr'>
	/// Pack data.
	/// </param>
	private void SavePack( PackLink wl, byte[] arr ) {

		try {
			String dirName = Path.GetDirectoryName( wl.packPath + "/" + wl.nameLink );

			if ( !Directory.Exists( dirName ) )
				Directory.CreateDirectory( dirName );

			// FileMode.Create truncates an existing file, so a pack that is saved again replaces
			// the old copy.
			using ( FileStream stream = new FileStream( wl.packPath + "/" + wl.nameLink, FileMode.Create ) ) {
				stream.Write( arr, 0, arr.Length );
				stream.Flush();
				stream.Close();
			}
		} catch ( Exception e ) {
			// The partial file is deleted because CountExistingFile treats any file that exists as
			// a fully loaded pack.
			wl.loadState = ArchiveLoadState.save_error;

			if ( File.Exists( wl.packPath + "/" + wl.nameLink ) )
				File.Delete( wl.packPath + "/" + wl.nameLink );

			ErrorReportException.SentFormattedMSG( "ERROR: save pack: " + e.Message, "World" );
		}
	}

	/// <summary>
	/// Shows the disk space error for the required space.
	/// </summary>
	private void ShowErrorInternet() {
			
		DialogWindowData customParam = CreateDefaultDialog();
		DialogOptions winEvents = new DialogOptions();
		winEvents.WindowId = 147;
		winEvents.UseHtmlParams = true;
		winEvents.Caption = GetErrorTitle();
		winEvents.HtmlParams = new Dictionary<String,object>();
		// The required space is doubled. For example, a RequiredSpaceMb of 150 asks for 300 Mb.
		// The text goes in through HtmlParams, not through template replacement.
		winEvents.HtmlParams.Add( ( "parametr" ), ( GetLowDiskSpaceMessage ( RequiredSpaceMb * 2 ) ) );
		winEvents.ButtonList = new ArrayList();
		winEvents.ButtonList.Add( DialogButton.Exit );
		winEvents.Template = customParam;

		DialogController wnd_modal = new DialogController( winEvents );
		ScreenBase.OpenDialog( ( wnd_modal ) );
	}

	/// <summary>
	/// Shows the error internet.
	/// </summary>
	/// <param name='wl'>
	/// Wl.
	/// </param>
	internal void ShowConnectionError( PackLink wl ) {

		String msgOrigin = Locale.GetText( 1174 );
		if ( msgOrigin == string.Empty )
			msgOrigin = "Internet problem";

		String msgSaveErr = Locale.GetText( 1175 );
		if ( msgSaveErr == string.Empty )
			msgSaveErr = "There was a problem with your internet connection. Please check your settings. This is online game and"
																+ " it requires a permanent internet connection.";

			// The Code becomes the window id, and Title is the image name, so the template image
			// keeps its placeholder name. Tag carries the pack link for the retry.
			World.ShowDialog( new DialogRequest { 
				Code = 9998, 
				Title = "ib_notice", 
				Message = msgOrigin, 
				Hint = msgSaveErr, 
				Links = new ArrayList ( 
					new List < DialogButton > ( ) { 
						DialogButton.Ok,
						DialogButton.Exit
					} 
				),
				Layout = this.OnNeedLoadResources,
				sound = SoundKind.ui_negative,
				Tag = wl
			}
		);

	}

	/// <summary>
	/// Raises the need load resources event.
	/// </summary>
	/// <returns>
	/// The need load resources event.
	/// </returns>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private Boolean OnNeedLoadResources( object sender, DialogButton e ) {

		PackLink hm	= null;

		if ( sender != null ) 
			hm	= ( PackLink ) sender;

		// A dialog with no pack link attached is simply closed.
		if ( hm == null ) 
			return true;

		if ( e == DialogButton.Exit ) {
			Application.Quit();
			// ExitGUI throws to end the current GUI pass right after the quit request.
			GUIUtility.ExitGUI();	
		}
		
		if ( e == DialogButton.Ok ) {
			// IsReloading stops CountExistingFile from counting the packs already on disk a second
			// time.
			hm.Bundle.IsReloading = true;

			StartCoroutine( "ResourceLoadCoroutineEx", hm.Bundle );
		}

		return true;
	}
	
	private void LoadPreserve( object sender, EventArgs e ) {
		if ( sender != null && sender is PackLink ) {
			PackLink lp = sender as PackLink;
			lp.Bundle.MarkLoaded( lp.nameLink );
			// UnPack starts only once the last pack of the bundle is marked as loaded. A Bundle
			// sender skips that check.
			if ( lp.Bundle.AllLoaded() ) {
				StartCoroutine( "UnPack", lp.Bundle );				
			}
		} else if ( sender != null && sender is Bundle ) {
			Bundle ao = ( Bundle ) sender;
			StartCoroutine( "UnPack", ao );
		}
	}

	/// <summary>
	/// Counts an already existing pack file as loaded.
	/// </summary>
	/// <param name='path_pack'>
	/// Path_pack.
	/// </param>
	/// <param name='name_lnk'>
	/// Name_lnk.
	/// </param>
	/// <param name='size_loaded'>
	/// Size_loaded.
	/// </param>
	/// <param name='size_total'>
	/// Size_total.
	/// </param>
	/// <param name='i'>
	/// The alpha component.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private Boolean CountExistingFile( 	String path_pack, String name_lnk, ref float size_loaded,
							int size_total, int i, Bundle e ) {
		
		bool bExist = System.IO.File.Exists( path_pack + "/" + name_lnk );
		if ( bExist ) {
			
			System.IO.FileInfo fi = new System.IO.FileInfo( path_pack + "/" + name_lnk);
			
			// During a reload the sizes were already added on the first pass, so they are not
			// added again to the progress.
			if ( !e.IsReloading ) {
				
				UpdateSizeLoad( ref size_loaded, size_total, 
				               i, ( int ) fi.Length, e.ProgressBar );
			}
			
			e.TotalMb = size_total;
			// The pack is marked as loaded with no check on its size or content.
			e.MarkLoaded( name_lnk );
			return true;
		}
		return false;
	}
	
	internal void ShowDiskSpaceError( int size ) {

		DialogWindowData customParam = CreateDefaultDialog();
		DialogOptions winEvents = new DialogOptions();
		winEvents.WindowId = 147;
		winEvents.UseHtmlParams = true;
		winEvents.Caption = GetErrorTitle();
		winEvents.HtmlParams = new Dictionary<String,object>();
		winEvents.HtmlParams.Add( ( "parametr" ), ( GetLowDiskSpaceMessage ( size ) ) );
		winEvents.ButtonList = new ArrayList();
		winEvents.ButtonList.Add( DialogButton.Exit );
		winEvents.Template = customParam;
		
		DialogController wnd_modal = new DialogController( winEvents );
		ScreenBase.OpenDialog( ( wnd_modal ) );
	}

	/// <summary>
	/// Gets the localized name of the place.
	/// </summary>
	/// <returns>
	/// The localized place name.
	/// </returns>
	/// <param name='str'>
	/// Place key.
	/// </param>
	internal static String GetLocalizedPlaceName( String str ) {

		switch ( str ) {
			case "tower":			return Locale.GetText( 659 );
			case "wall":			return Locale.GetText( 657 );
			case "road":			return Locale.GetText( 658 );
			case "landscape":		return Locale.GetText( 662 );
			case "golden_mine":		return Locale.GetText( 660 );
			case "stable":			return Locale.GetText( 661 );
			case "gold_treasury":	return Locale.GetText( 655 );
			case "shrooms_treasury":	return Locale.GetText( 656 );
		}

		// Place keys that are not listed give an empty name.
		return String.Empty;
	}

	/// <summary>
	/// Shows the tutorial prompt.
	/// </summary>
	internal static void ShowTutorialPrompt() {

		// No prompt is shown; the answer Yes is given directly.
		OnTutorialPromptResult( null, DialogButton.Yes );
	}

	/// <summary>
	/// Handles the answer to the tutorial prompt.
	/// </summary>
	/// <returns>
	/// Always true.
	/// </returns>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='result'>
	/// Result.
	/// </param>
	internal static Boolean OnTutorialPromptResult( object sender, DialogButton result ) {

		// The prompt is recorded as answered whatever the button was.
		Instance.Preferences.SetValue( "TUTOTORIAL_DIALOG", "1" );

		switch ( result ) {
			case DialogButton.Yes:
				StartTutorialStep( 0 );
				break;
			case DialogButton.No:
				// The cancel key is stored before the end request is sent, so IsTutorialCancelled
				// is already true while the reply is pending.
				Instance.Preferences.SetValue( "TUTOTORIAL_CANCEL", "1" );
				Packet wp = new EndTutorialRequest();
				ServerHandler.SendPacketWithHandler( wp, new EventHandler( OnTutorialCancelled ) );
				break;
		}

		return true;
	}

	/// <summary>
	/// Raises the tutorial cancelled event.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private static void OnTutorialCancelled( object sender, EventArgs e ) {

		Instance.Player.inTutorial = false;
		Packet wp = new ShopItemsPacket();
		ServerHandler.SendPacketWithHandler( wp, new EventHandler( MerchantInventory.OnShopItems ) );
	}

	/// <summary>
	/// Determines whether the tutorial is cancelled.
	/// </summary>
	/// <returns>
	/// <c>true</c> if the tutorial is cancelled; otherwise, <c>false</c>.
	/// </returns>
	internal static Boolean IsTutorialCancelled() {

		bool cancelled = Instance.Preferences.HasKey( "TUTOTORIAL_CANCEL" );
		return cancelled;
	}

	/// <summary>
	/// Determines whether the tutorial is allowed.
	/// </summary>
	/// <returns>
	/// Always true.
	/// </returns>
	internal static Boolean IsTutorialAllowed() {

		return true;
	}

	/// <summary>
	/// Determines whether the tutorial step is already passed.
	/// </summary>
	/// <returns>
	/// <c>true</c> if the step is passed; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='step'>
	/// Step.
	/// </param>
	private static Boolean IsTutorialStepPassed( int step ) {

		String key = String.Empty;

		switch ( step ) {
			case 30: key = "TAVERN";					break;
			case 31: key = "CAVE";						break;
			case 32: key = "GUARDING";					break;
			case 33: key = "LEVEL_UP";					break;
			case 43: key = "MANSION";					break;
			case 47: key = "FIRST_PART_SLOTMACHINE";	break;
			case 49: key = "SLOTMACHINE";				break;
			case 50: key = "GAMBLING";					break;
			case 51: key = "GAMBLING";					break;
		}

		// The passed-step flags are read from PlayerPrefs, while the cancel key is kept in
		// Instance.Preferences. Steps 50 and 51 share one flag.
		return PlayerPrefs.GetInt( key ) == 1;
	}

	/// <summary>
	/// Raises the tutorial end sent event.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	private static void OnTutorialEndSent( object sender, EventArgs e ) {

		ServerHandler.SendPacketWithHandler( new ShopItemsPacket(), new EventHandler( MerchantInventory.OnShopItems ) );
	}

	/// <summary>
	/// Starts the tutorial step.
	/// </summary>
	/// <param name='step'>
	/// Step.
	/// </param>
	internal static void StartTutorialStep( int step ) {

		// Step 49 ends the tutorial just as a cancellation does. The end request is sent only
		// while inTutorial is still set, so it goes out once.
		if ( IsTutorialCancelled() || step == 49 ) {

			if ( Instance.Player.inTutorial ) {
				ServerHandler.SendPacketWithHandler( new EndTutorialRequest(), new EventHandler( OnTutorialEndSent ) );
			}

			Instance.Player.inTutorial = false;
			return;
		}

		if ( IsTutorialStepPassed( step ) )
			return;

		bool allowed = IsTutorialAllowed();

		if ( !allowed && GetCurrentScreen().get_ScreenID() == ScreenId.village ) {
			ShowTutorialPrompt();
			return;
		}

		// Negative steps start nothing.
		if ( step > -1 ) {

			// The ready listener and the inTutorial flag are set before loading starts, so they
			// are in place when the load or the handler calls back.
			TutorialHandler.AddReadyListener( new EventHandler( OnTutorialHandlerReady ) );
			Instance.Player.inTutorial = true;

			ResourceCallback callback = new ResourceCallback( new LoadCallback( OnTutorialObjectLoaded ), step );

			// Only one load of the tutorial object is started. Later calls wait for it through a
			// coroutine, using their own step.
			if ( !Instance.TutorialObjectLoading ) {
				Instance.TutorialObjectLoading = true;
				ResourceCache.Load( PlaceholderType.GetName(), callback );
			} else {
				Instance.StartNamedCoroutine( "OnWaitTutorialObjectLoaded", callback );
			}
		}
	}

	/// <summary>
	/// Raises the tutorial object loaded event.
	/// </summary>
	/// <param name='assigned'>
	/// Loaded object.
	/// </param>
	/// <param name='wd'>
	/// Load request.
	/// </param>
	private static void OnTutorialObjectLoaded( UnityEngine.Object assigned, ResourceCallback wd ) {

		// The step is passed through the load request as a boxed int.
		TutorialHandler.NextStep = ( int ) wd.m_Params;

		GameObject tutorialObject = ( GameObject ) assigned;

		if ( tutorialObject != null ) {
			TutorialHandler.ObjectMissingHandler = null;
		} else if ( TutorialHandler.ObjectMissingHandler != null ) {
			// When the object fails to load, the missing-object handler is invoked if one is set.
			// It is cleared once an object does load.
			TutorialHandler.ObjectMissingHandler( null, null );
		}
	}

	/// <summary>
	/// Raises the tutorial handler ready event.
	/// </summary>
	/// <param name='sender'>
	/// Sender.
	/// </param>
	/// <param name='e'>
	/// E.
	/// </param>
	internal static void OnTutorialHandlerReady( object sender, EventArgs e ) {

		// A new delegate for the same static method compares equal, so this removes the listener
		// added in StartTutorialStep.
		TutorialHandler.RemoveReadyListener( new EventHandler( OnTutorialHandlerReady ) );

		TutorialHandler handler = ( TutorialHandler ) sender;
		// The modal flag is raised before the step starts.
		IsModalOpen = true;
		handler.StartStep( TutorialHandler.NextStep );
	}

	internal static String GetText( int val ) {

		// Values below 1000 are returned unformatted, and so are all negative values.
		if ( val < 1000 )
			return val.ToString();

		// Values of 1000 and up are grouped with commas, and the number of groups gives the
		// suffix. For example, 1234 becomes "1,234.0", then "1,234", then ["1","234"], giving
		// "1.2K". 2500000 gives "2.5M". 1000 gives "1K" because a leading '0' in the second group
		// is dropped. An int never has more than four groups, so "G" is the largest suffix.
		String out_val = val.ToString( "N1", CultureInfo.InvariantCulture );

		out_val = out_val.Substring( 0, out_val.IndexOf( '.' ) );

		string[] arrayVal = out_val.Split( new char[] { ',' } );

		if ( arrayVal.Length == 0 )
			return "0";

		String prefix = string.Empty;

		switch ( arrayVal.Length ) {
			case 2: prefix = "K"; break;
			case 3: prefix = "M"; break;
			case 4: prefix = "G"; break;
		}

		String suffix = string.Empty;

		if ( arrayVal.Length > 1 ) {
			if ( arrayVal[ 1 ].Length > 0 ) {
				char char_1 = arrayVal[ 1 ][ 0 ];
				if ( char_1 != '0' )
					suffix = ( "." + char_1 );
			}
		}

		return ( arrayVal[ 0 ] + suffix + prefix );
	}

	/// <summary>
	/// Determines whether a new screen is connected with specific HUD
	/// </summary>
	/// <returns>
	/// If new screen with parameter id is connected with specific HUD
	/// the reference to the HUD element, otherwise - invalid
	/// </returns>
	internal static ScreenId GetScreenFallback( ScreenId id ) {
		
		if ( World.Instance.ScreenFallbacks.ContainsKey( id ) ) {
			return World.Instance.ScreenFallbacks[ id ];
		}
		
		// Screens without a mapping in ScreenFallbacks give invalid.
		return ScreenId.invalid;
 	}

	/// <summary>
	/// Gets the prev screen.
	/// </summary>
	/// <returns>
	/// The prev screen.
	/// </returns>
	internal static ScreenId GetBackTargetScreen() {

		ScreenId curScr = TargetScreenId;

		// A pending target screen takes priority over the active one.
		if (curScr == 0 ) {
			curScr = GetCurrentScreenId();
		}

		switch ( curScr ) {
			// Back from a battle always leads to the arena, whatever screen was open before the
			// fight.
			case ScreenId.battlefield:	return ScreenId.arena; // всегда возвращаем на страницу арены после боя
			case ScreenId.battle_debriefing:	return ScreenId.arena;
			case ScreenId.intro:			return ScreenId.craft_hero;
			case ScreenId.table_cost:	return ScreenId.mansion;
			case ScreenId.shroomsmine:	return ScreenId.cave;
			case ScreenId.battlefield_quest:	return ScreenId.suspicious_stranger;
			case ScreenId.quest:		return ScreenId.suspicious_stranger;
			case ScreenId.facebook_synch:	
				// A temporary player goes back to hero creation instead of the village.
				if ( World.Instance != null && Instance.Player != null && Instance.Player.isTemp ) {
					return ScreenId.craft_hero;
				}
				return ScreenId.village;
			default:			break;
		}

		return curScr;
	}
	
	internal static String GetCurrentScreenIdStr() {

		// Returns "0" while no screen is active.
		if ( ScreenHandler.ActiveScreen == null )

			return 0.ToString();
			
		return ScreenHandler.ActiveScreen.get_ScreenIDStr();
	}
	
	/// <summary>
	/// Gets the current screen.
	/// </summary>
	/// <returns>
	/// The current screen.
	/// </returns>
	internal static ScreenId GetCurrentScreenId() {
		if ( ScreenHandler.ActiveScreen == null )

			return ScreenId.invalid;

		return ScreenHandler.ActiveScreen.get_ScreenID();
	}

	/// <summary>
	/// Gets the screen handler.
	/// </summary>
	/// <returns>
	/// The screen handler.
	/// </returns>
	internal static ScreenBase GetCurrentScreen() {
						
		if ( ScreenHandler.ActiveScreen == null ) {
			return null;
		}
		
		return ScreenHandler.ActiveScreen;
	}

	
	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	/// <param name='evnt'>
	/// Evnt.
	/// </param>
	internal static void ChangeScreen( ScreenId id, EventHandler evnt ) {

		ChangeScreen( id, null, null );
	}

	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	/// <param name='dt'>
	/// Dt.
	/// </param>
	internal static void ChangeScreen( ScreenId id, ScreenState2 dt ) {

		ChangeScreen( id, dt, null );
	}

	/// <summary>
	/// Scree the force back.
	/// </summary>
	internal static void IterateScreenStack() {
		foreach ( ScreenState2 e in Instance.ScreenStack ) {
		}
	}

	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	/// <param name='dt'>
	/// Dt.
	/// </param>
	/// <param name='tag'>
	/// Tag.
	/// </param>
	internal static void ChangeScreen( ScreenId id, ScreenState2 dt, object tag ) {

		ChangeScreen( id, dt, tag, true );
	}

	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	/// <param name='dt'>
	/// Dt.
	/// </param>
	/// <param name='tag'>
	/// Tag.
	/// </param>
	/// <param name='useDialoglst'>
	/// If set to <c>true</c> use dialoglst.
	/// </param>
	internal static void ChangeScreen( ScreenId id, ScreenState2 dt, object tag, bool useDialoglst ) {

		ChangeScreen( id, dt, tag, useDialoglst, false );
	}

	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	/// <param name='dt'>
	/// Dt.
	/// </param>
	/// <param name='tag'>
	/// Tag.
	/// </param>
	/// <param name='useDialoglst'>
	/// If set to <c>true</c> use dialoglst.
	/// </param>
	/// <param name='destroyPrev'>
	/// If set to <c>true</c> destroy previos.
	/// </param>
	internal static void ChangeScreen( ScreenId id, ScreenState2 dt, object tag, bool useDialoglst, bool destroyPrev ) {

		// Screen id 0 is ignored before any state is touched.
		if (id == 0 ) {
			return;
		}

		// This lock is held for the whole switch. Every return after this point must remove it
		// again.
		ElementBase.NamedLocks.Add( "AssignScreen", 1 );

		Camera2D cam = Camera.main.GetComponent< Camera2D > ();
		if ( cam != null && ScreenHandler.ActiveScreen != null ) {
			if ( id == ScreenId.village || id == ScreenId.mansion || id == ScreenId.cage || 
				id == ScreenId.landscape || id == ScreenId.road || id == ScreenId.stable || id == ScreenId.Wall ) {
				
				// The screens in this list get SetScreenSize(false). The camera is resized only
				// when a screen is already active.
				cam.SetScreenSize( false );
			} else {
				cam.SetScreenSize( true );
			}
		}
		
		World.Instance.IsExitPending		= false;
		// Any control holding the mouse is released before the old screen is destroyed.
		GUIUtility.hotControl		= 0;

		// Current and previous ids both take the id of the screen being left.
		CurrentScreenId	= GetCurrentScreenId();
		PreviousScreenId			= CurrentScreenId;

		if (CurrentScreenId != 0 ) {
		  World.Instance.GameStateHolder.SetLoading( CurrentScreenId.ToString(), false );
		}

		// Nothing is pushed when leaving the debriefing screen, so going back never returns into a
		// finished battle's debriefing.
		if ( dt != null && CurrentScreenId != ScreenId.battle_debriefing ) {
			World.Instance.ScreenStack.Push( dt );
		}

		TargetScreenId = id;

		// Asking for the screen that is already open does nothing unless destroyPrev is set. That
		// return path must release the lock as well.
		if ( ScreenHandler.ActiveScreen != null )

			if ( ScreenHandler.ActiveScreen.get_ScreenID() != id || destroyPrev ) {
				
				ScreenHandler.ActiveScreen.Destroy();
				ScreenHandler.ActiveScreen = null;
			} else {

				ElementBase.NamedLocks.Remove( "AssignScreen" );
				return;
			}

		ScreenHandler.ActiveScreen = ScreenBase.GetScreenByID( id );

		// A blank packet is sent only when the new screen asks for it, and never for init,
		// craft_hero or battle_debriefing.
		if ( id != ScreenId.init && id != 0 && id != ScreenId.craft_hero &&
			id != ScreenId.battle_debriefing && ScreenHandler.ActiveScreen != null && ScreenHandler.ActiveScreen.IsSendBlank() ) {
			
			Packet wp = new BlankPacket();
			ServerHandler.SendPacket( ( wp ) );
		}

		// If the requested screen cannot be created, the screen that was just left is rebuilt in
		// its place.
		if ( ScreenHandler.ActiveScreen == null ) {

			ScreenHandler.ActiveScreen = ScreenBase.GetScreenByID( CurrentScreenId );
		}

		// Queued and open dialogs survive the switch only when useDialoglst is true.
		if ( !useDialoglst ) {
			ScreenBase.get_DialogList().Clear();
			ScreenBase.get_DialogListQueue().Clear();
		}

		// The type must match exactly; a subclass of ScreenPositionData will not move the cameras.
		if ( tag != null && tag.GetType() == typeof ( ScreenPositionData ) ) {

			Vector3 cam_pos = ( ( ScreenPositionData ) tag ).CameraPosition;

			foreach ( var camera  in Camera.allCameras ) {
				// Only x and y are taken from the tag. Each camera keeps its own z.
				camera.transform.position =
					new Vector3( cam_pos.x, cam_pos.y, camera.transform.position.z );
			}
		}

		// Init runs before ShowHUD and ReloadHolder, and ScreenChanged is raised only after all
		// three.
		ScreenHandler.ActiveScreen.Init( tag );

		ScreenHandler.ActiveScreen.ShowHUD();
		ScreenHandler.ActiveScreen.ReloadHolder();

		// This coroutine is started by name, so the string must stay equal to the UnloadUnUsed
		// method name.
		World.Instance.StartCoroutine( "UnloadUnUsed" );

		if ( ScreenChanged != null ) {
			ScreenChanged( ScreenHandler.ActiveScreen, null );
		}

		ElementBase.NamedLocks.Remove( "AssignScreen" );
	}

	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='curr'>
	/// Curr.
	/// </param>
	/// <param name='useDialoglst'>
	/// If set to <c>true</c> use dialoglst.
	/// </param>
	internal static void ChangeScreen( ScreenId curr, bool useDialoglst ) {
		
		ChangeScreen( curr, null, null, useDialoglst );
	}

	/// <summary>
	/// Assigns the screen.
	/// </summary>
	/// <param name='curr'>
	/// Curr.
	/// </param>
	internal static void RestoreScreen( ScreenId curr ) {

		// RestoreScreen keeps the dialog lists.
		ChangeScreen( curr, null, null, true );
	}

	/// <summary>
	/// Removes the last screen.
	/// </summary>
	internal static void PopScreen() {
		// Stack.Pop throws on an empty stack, so callers must ensure that an entry exists.
		World.Instance.ScreenStack.Pop();
	}

	/// <summary>
	/// Pops the screen.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	internal static void PopScreenIfMatches( ScreenId id ) {

		// Peek throws on an empty stack, so this needs at least one entry.
		if ( World.Instance.ScreenStack.Peek().Screen == id ) {

			World.Instance.ScreenStack.Pop();
		}
	}

	/// <summary>
	/// Peeks the screen.
	/// </summary>
	/// <returns>
	/// The screen.
	/// </returns>
	internal static ScreenId PeekScreenId() {

		if ( World.Instance == null )
			return ScreenId.invalid;

		// Returns invalid when there is no World instance or the stack is empty.
		if ( World.Instance.ScreenStack.Count > 0 )
			return World.Instance.ScreenStack.Peek().Screen;

		return ScreenId.invalid;
	}

	/// <summary>
	/// Returns to the previous screen.
	/// </summary>
	internal static void GoBack() {

		ElementBase.NamedLocks.Add( "AssignScreen", 1 );

		World.Instance.IsExitPending		= false;

		GUIUtility.hotControl		= 0;
		
		if ( World.Instance.ScreenStack.Count == 0 ) {

			if ( ScreenHandler.ActiveScreen != null ) {
				// With an empty back stack, the current screen's fallback is opened instead. The
				// indexer throws if the current screen has no entry in ScreenFallbacks.
				RestoreScreen( World.Instance.ScreenFallbacks[ ScreenHandler.ActiveScreen.get_ScreenID() ] );
			}

			ElementBase.NamedLocks.Remove( "AssignScreen" );

			return;
		}

		PreviousScreenId			= GetCurrentScreenId();

		ScreenState2 screen_back	= World.Instance.ScreenStack.Pop();

		// An entry for screen 0 or init is popped and dropped, and the current screen stays open.
		if (screen_back.Screen == 0 || screen_back.Screen == ScreenId.init ) {

			ElementBase.NamedLocks.Remove( "AssignScreen" );

			return;
		}

		TargetScreenId = screen_back.Screen;

		if ( ScreenHandler.ActiveScreen != null ) {

			if (ScreenHandler.ActiveScreen.get_ScreenID() != 0 ) {
				World.Instance.GameStateHolder.SetLoading( ScreenHandler.ActiveScreen.get_ScreenID().ToString(), false );
			}
			ScreenHandler.ActiveScreen.Destroy();
			ScreenHandler.ActiveScreen = null;
		}

		ScreenHandler.ActiveScreen = ScreenBase.GetScreenByID( screen_back.Screen );

		if ( ScreenHandler.ActiveScreen != null && ScreenHandler.ActiveScreen.IsSendBlank() ) {

			Packet wp		= new BlankPacket();
			ServerHandler.SendPacket( ( wp ) );
		}

		// If no screen can be built for the popped entry, the application quits.
		if ( ScreenHandler.ActiveScreen == null ) {

			ElementBase.NamedLocks.Remove( "AssignScreen" );

			Application.Quit();
		}
		
		Camera2D cam	= Camera.main.GetComponent< Camera2D > ();
		if ( cam != null && ScreenHandler.ActiveScreen != null ) {
			// SetScreenSize takes false for the landscape screens, matching ChangeScreen, hence
			// the negation.
			cam.SetScreenSize( !DetermineIfLandscapeMode() );
		}
		
		// The state saved when the screen was pushed is handed back to its Init.
		ScreenHandler.ActiveScreen.Init( screen_back.State );

		ScreenHandler.ActiveScreen.ShowHUD();
		ScreenHandler.ActiveScreen.ReloadHolder();

		World.Instance.StartCoroutine( "UnloadUnUsed" );

		if ( ScreenChanged != null ) {
			ScreenChanged( ScreenHandler.ActiveScreen, null );
		}

		ElementBase.NamedLocks.Remove( "AssignScreen" );
	}

	/// <summary>
	/// Determines if landscape mode
	/// </summary>
	/// <returns>True if landscape mode, false otherwise</returns>
	private static Boolean DetermineIfLandscapeMode() {
		
		// This requires an active screen; it is called only after one has been built.
		switch ( ScreenHandler.ActiveScreen.get_ScreenID() ) {
		case ScreenId.village: return true;
		case ScreenId.mansion: return true;
		case ScreenId.stable: return true;
		case ScreenId.road: return true;
		case ScreenId.Wall: return true;
		case ScreenId.landscape: return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Calcucate GUI-controls
	/// </summary>
	private void Draw() {
		
		GUI.depth = 1;

		// While suspended, nothing but GUI.depth is applied unless drawing is allowed.
		if ( IsSuspended && !AllowDrawWhenSuspended ) {
			return;
		}
		
		if ( IsLoaded ) {
			GUI.skin = StyleSkinManager.GetSkin();
		}
		
		if ( screenHandler != null ) {
			screenHandler.Draw();
		} else {
			// The screen handler is created lazily; nothing is drawn for it in that pass.
			EnsureScreenHandler();
		}
		
		//---
		if ( IsExitPending ) {
			
			// The exit box takes 40% of the width and 20% of the height of BaseWindowRect and is
			// centred on the screen. For example, 1280x720 gives 512x144 at (384, 288).
			float w = 40f * BaseWindowRect.width / 100f;
			float h = 20f * BaseWindowRect.height / 100f;
			
			
			Rect _r = new Rect( ( Screen.width - w ) / 2, ( Screen.height - h ) / 2, w, h );
			
			//Label text
			String Text_1 = Locale.GetText( 1162 );
			
			if ( Text_1 == null || Text_1 == String.Empty ) {
				Text_1 = ( "Tap 'Back' again to close the game." );
			}
			
			GUIStyle box_style = StyleSkinManager.GetStyle( "BoxPopUp", null );
			
			GUI.Box( _r, Text_1, box_style );
		}
		
		if ( IsPopupVisible ) {
		  
			// The popup is hidden once its timer stops, but it is still drawn in this pass.
			if ( LoaderHandler.IsTimerRunning( CurrentOverlay ) == false ) {
				IsPopupVisible = false;
			}
			
			DrawPopup();
		}
	  
		//---
		if ( HtmlOverlay != null ) {
			HtmlOverlay.Draw();
		}
		
		if ( Toast != null ) {
			// The countdown goes down on every OnGUI event, which can happen several times in one
			// frame.
			Toast.displayTime -= Time.deltaTime;
			Toast.Draw();
			
			if ( Toast.displayTime < 0 ) {
				Toast = null;
			}
		}

		if (GetScaleMode() != 0 ) {
			if ( StyleSkinManager.bUseStartGameSkin == false ) {
				if ( BackgroundTexture == null ) {
					LoadBackground();
				} else {
					// The side borders are drawn only on Repaint, to avoid drawing them again for
					// layout and input events.
					if ( Event.current.type == EventType.Repaint ) {
						GUI.DrawTexture( ScreenScaler.leftBorder, BackgroundTexture );
						GUI.DrawTexture( ScreenScaler.rightBorder, BackgroundTexture );
					}
				}
			}
		}
		
		if ( GameStateHolder != null ) {
			GameStateHolder.Draw();
		}
	}

	/// <summary>
	/// GUI вычисления
	/// </summary>
	private void OnGUI() {
		
		if ( IsDisabled ) {
			return;
		}
		
		
		if ( UseDebugLog == false ) {
			
			// Exceptions from Layout and Repaint are not caught here. Those from other events are
			// reported and swallowed. With debug logging on, nothing is caught.
			if ( Event.current.type == EventType.Layout || Event.current.type == EventType.Repaint ) {
			  
				Draw();
			  
			} else {
			  try {
				Draw();
			  } catch (Exception e) {
				  ErrorReportException.SentFormattedMSG(e.Message, e.StackTrace);
			  }  
			}
		} else {
			Draw();
		}
	}
}
