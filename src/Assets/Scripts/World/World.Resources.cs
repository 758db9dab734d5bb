/*
 * Bridges this partial World class to a native Android plugin through World.AndroidBridge, and
 * hosts coroutines that run loading steps and then call back through a ResourceCallback. Every
 * Android call is skipped when AndroidBridge is null, so other platforms get defaults such as the
 * fixed free-memory value. Most coroutines poll with WaitForSeconds until a condition holds: a
 * skin rebuild finishes, a named canvas element appears, or no dialog, lock or battle screen is in
 * the way. WaitShowNews fills the summary dialog's HTML template from notification fields and then
 * hands the notification to HandleEvent. LoadPack downloads a pack with WWW, checks some packs,
 * saves them and advances the bundle's progress bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class World : MonoBehaviour
{	
  /// <summary>
  /// Saves the pushed password to PlayerPrefs, then asks the native side to clear its stored value.
  /// Registration only happens while the init screen is current.
  /// </summary>
  public void OnGetNewPass(string newPass)
  {
    PlayerPrefs.SetString("password", newPass);
    PlayerPrefs.Save();
    if(World.GetCurrentScreenId() == ScreenId.init)
    {
      // A blank or whitespace-only password is still saved, but it does not trigger registration.
      if(newPass.Trim() != "")
      {
        // The cast below relies on the init screen being a LoginScreen. Dialog 666 is removed
        // before registering.
        ScreenBase.RemoveDialog(666);
        ((LoginScreen)World.GetCurrentScreen()).Register(newPass, null);
      }
    }
    if(World.AndroidBridge != null)
    {
      World.AndroidBridge.CallStatic("ClearNewPass");
    }
  }

   /// <summary>
   /// Pulls a pending password from the native side and saves it when it is non-empty. Unlike
   /// OnGetNewPass, this neither registers nor clears the native value.
   /// </summary>
   public void CheckNewPass()
  {
    string newPass = "";
    if(World.AndroidBridge != null)
    {
      newPass = World.AndroidBridge.CallStatic<string>("GetNewPass");
    }
    if(newPass != "")
    {
      PlayerPrefs.SetString("password", newPass);
      PlayerPrefs.Save();
    }
    
  }

  /// <summary>
  /// Returns 100 when there is no bridge. Otherwise it returns whatever the native GetFreeMemory
  /// reports.
  /// </summary>
  public static long GetFreeMemory()
  {
    long freeMem = 100;
    if(World.AndroidBridge != null)
    {
      freeMem = World.AndroidBridge.CallStatic<long>("GetFreeMemory");
    }
    return freeMem;
  }

  public static void LowMemory()
  {
    if(World.AndroidBridge != null)
    {
      // The long returned by the native call is discarded.
      World.AndroidBridge.CallStatic<long>("LowMemory");
    }
  }

  public static void OpenMarket()
  {
    if(World.AndroidBridge != null)
    {
      World.AndroidBridge.CallStatic("OpenMarket");
    }
  }

  /// <summary>
  /// The param argument is not read. The method only shows a localized notice dialog with a
  /// negative UI sound.
  /// </summary>
  public void OnLowMemory(string param)
  {    
    ShowDialog("ib_notice",Locale.GetText(1467),Locale.GetText(1468),SoundKind.ui_negative);
  }

  /// <summary>
  /// obj must be a ResourceCallback whose m_Params is a ProgressBarRecord. The caption is written
  /// back into that record through out, so the callback receives the same Param and can read it.
  /// </summary>
  public IEnumerator CheckAllResources_Cor(object obj)
  {    
    ResourceCallback Param = (ResourceCallback)obj;
    ProgressBarRecord resources = (ProgressBarRecord)Param.m_Params;

    ResourcesProc.CheckAllResources(resources.ProgressBar,out resources.Caption);

    if(Param != null && Param.Callback != null)
    {
      Param.Callback(null,Param);
    }

    yield return 0;
  }
  
  /// <summary>
  /// Sends a BlankPacket every 20 seconds with no exit condition. It runs until the coroutine is
  /// stopped or its MonoBehaviour is destroyed.
  /// </summary>
  public IEnumerator FireChargeTest()
  {
    while(true)
    {
      if(UseDebugLog)
        Debug.LogWarning("CheckBalance >>>>>>>>>>>>>>>  PacketBlank");

      Packet _Packet = new BlankPacket();
      ServerHandler.SendPacket(_Packet);

      yield return new WaitForSeconds(20);
    }
  }

  /// <summary>
  /// Raises the "CreateSkin" loading flag, and calls Recreate before polling. The callback gets
  /// null for both arguments, unlike the other loaders that pass Param.
  /// </summary>
  public IEnumerator CreateSkin_Cor(object obj)
  {
    Instance.GameStateHolder.SetLoading("CreateSkin",true);
    StyleSkinManager.Recreate();
    ResourceCallback Param = (ResourceCallback)obj;

    // Polls every 0.05 s until StyleSkinManager reports isSkinDirty. If the flag never becomes
    // true, the loading flag is never cleared.
    while(!StyleSkinManager.isSkinDirty)
    {
      yield return new WaitForSeconds(0.05f);
    }

    Instance.GameStateHolder.SetLoading("CreateSkin",false);

    if(Param != null && Param.Callback != null)
    {
      Param.Callback(null,null);
    }
    yield return 0;
  }

  /// <summary>
  /// m_Params must be a PlayerData. InitItems runs synchronously, and the fixed one-second wait
  /// only delays clearing the "InitItems" loading flag and the callback.
  /// </summary>
  public IEnumerator InitItemsInrar(object obj)
  {
    Instance.GameStateHolder.SetLoading("InitItems",true);
    ResourceCallback Param = (ResourceCallback)obj;
    ((PlayerData)Param.m_Params).InitItems();
      
    yield return new WaitForSeconds(1f);

    Instance.GameStateHolder.SetLoading("InitItems",false);

    if(Param != null && Param.Callback != null)
    {
      Param.Callback(null,Param);
    }
    yield return 0;
  }

  /// <summary>
  /// Waits in stages, polling once per second. It first waits for isLoadingScreen, then for a
  /// pending slot-machine reward, then for every open dialog and the debriefing screen to be gone,
  /// and only then shows the news.
  /// </summary>
  public IEnumerator WaitShowNews(object obj)
  {
    NotificationData nws = (NotificationData)obj;

    while(!isLoadingScreen)
    {
      yield return new WaitForSeconds(1);
    }      
  
    if(Instance != null)
    {
      while(GetCurrentScreenId() == ScreenId.slot_mashine && isRewardPending)
      {
        yield return new WaitForSeconds(1);
      }
    }

    while(ScreenBase.DialogList.Count > 0 || GetCurrentScreenId() == ScreenId.battle_debriefing)
    {
      yield return new WaitForSeconds(1);
    }

    // Fields keys are NotificationCode numbers stored as strings. Each value is either an int
    // count, meaning several such events, or a dictionary of details. Each recognised code fills
    // one placeholder in window 124's template.
    if(nws.Request == NotificationCode.SUMMARY_EVENT)
    {
      Dictionary<string,object> htmlContent = nws.Fields;

      DialogOptions Param = new DialogOptions();
      Param.WindowId = 124;
      Param.UseHtmlParams = true;
      Param.HtmlParams = new Dictionary<string, object>();

      DialogWindowData hw = WindowsManager.GetWindowHTMLContentFromBinary(124);
      string Content1 = hw.content;
  
      bool ActivityHappend = false;
      if(htmlContent.Count > 0)
      {
        foreach(KeyValuePair<string,object> htmlPart in htmlContent)
        {
          int result = 0;
          if(int.TryParse(htmlPart.Key,out result))
          {
            NotificationCode aKey = (NotificationCode)result;
            Dictionary<string,object> aValue = null;
            // For an int value aValue stays null, so the branches below either use the count or
            // fall back to defaults.
            if(htmlPart.Value.GetType() != typeof(int))
              aValue = (Dictionary<string,object>)htmlPart.Value;
            
            if(UseDebugLog)
              Debug.LogWarning(">>>>>>>>>>>>>>>>>>>. KIND " + aKey);
  
            // Arena results with a count use the "more than once" text with &count. A single
            // result uses the "once" text with the name.
            if(aKey == NotificationCode.FIGHT_OPPONENT_WON || aKey == NotificationCode.FIGHT_OPPONENT_LOOSE ||
               aKey == NotificationCode.FIGHT_OPPONENT_DRAW || aKey == NotificationCode.FIGHT_OPPONENT_AVOID_BATTLE)
            {
              ActivityHappend = true;
              string fightContentF = "";
              if(htmlPart.Value.GetType() == typeof(int))
              {
                fightContentF = Locale.GetText(ClientTextId.LBL_NEWS_OFFLINE_ARENA_MORE_THEN_ONCE).Replace("&count","[c:#feb7b5ff]" + ((int)htmlPart.Value).ToString());
              }
              else
              {
                fightContentF = Locale.GetText(ClientTextId.LBL_NEWS_OFFLINE_ARENA_ONCE);
                if(aValue != null && aValue.ContainsKey("name"))
                {
                  fightContentF = fightContentF.Replace("&name","[c:#feb7b5ff]" + aValue["name"].ToString());
                }
                // Runs after the "name" replacement, so it only takes effect when "name" was
                // absent and &name is still in the text.
                if(aValue != null && aValue.ContainsKey("user_name"))
                {
                  fightContentF = fightContentF.Replace("&name","[c:#feb7b5ff]" + aValue["user_name"].ToString());
                }
              }
  
              // Replace consumes the placeholder, so only the first arena code met in dictionary
              // order shows. The same holds for &param_activity among the guard, quest and cave
              // codes.
              Content1 = Content1.Replace("&param_arena",fightContentF);
            }
  
            if(aKey == NotificationCode.GUARD_FINISHED)
            {
              ActivityHappend = true;
              string quest_fight1 = Locale.GetText(1179);
              Content1 = Content1.Replace("&param_activity",quest_fight1);
            }
            if(aKey == NotificationCode.QUEST_SUCCESS)
            {
              ActivityHappend = true;
              string quest_fight1 = Locale.GetText(1177);

              Content1 = Content1.Replace("&param_activity",quest_fight1);
            }
            if(aKey == NotificationCode.QUEST_FAIL)
            {
              ActivityHappend = true;
              string quest_fight2 = Locale.GetText(1178);

              Content1 = Content1.Replace("&param_activity",quest_fight2);
            }
  
            if(aKey == NotificationCode.SHROOMS_CAVE_SUCCESS)
            {
              ActivityHappend = true;
              string qs = Locale.GetText(1180);
              Content1 = Content1.Replace("&param_activity",qs);
            }
            if(aKey == NotificationCode.SHROOMS_CAVE_FAIL)
            {
              ActivityHappend = true;
              string qs = Locale.GetText(1181);
              Content1 = Content1.Replace("&param_activity",qs);
            }
  
            if(aKey == NotificationCode.LEVEL_UP)
            {
              ActivityHappend = true;
              // Without a details dictionary, the text is built from the player's current level.
              // &value gets money4 when present, otherwise "0".
              string levelUp = NewsBoardScreen.GetNewsHtmlContentStr(aKey,aValue ?? new Dictionary<string,object>{{"level",Player.GetLevel()}});
              Content1 = Content1.Replace("&param_level",levelUp);
              if(aValue != null && aValue.ContainsKey("money4"))
                Content1 = Content1.Replace("&value",((int)aValue["money4"]).ToString());
              else
                Content1 = Content1.Replace("&value","0");
            }
  
            // Needs an ern_money entry. A hours_pass of 24 or more picks the alternate text, e.g.
            // 30 selects text 1201. This code does not set ActivityHappend.
            if(aKey == NotificationCode.TEMP_ERN_MONEY && aValue != null && aValue.ContainsKey("ern_money"))
            {
              string fnews = Locale.GetText(1171);
              if(aValue.ContainsKey("hours_pass") && (int)aValue["hours_pass"] >= 24)
                fnews = Locale.GetText(1201);
              fnews = fnews.Replace("&value",aValue["ern_money"].ToString());
              Content1 = Content1.Replace("&param_goldmine",fnews);
            }
  
            if(aKey == NotificationCode.BUILDING_EXPIRE)
            {
              string building = "";
              string icon = "";
              if(aValue != null && aValue.ContainsKey("userbuilding"))
              {
                building = (string)aValue["userbuilding"];
              }
              // A count-only value (aValue null) fills both treasury lines. Otherwise only the
              // line matching the building type is filled, and other building types fill nothing.
              if(building == BuildingType.gold_treasury.ToString() || aValue == null)
              {
                icon = "[i:i_gold]";
                string expiredT1 = Locale.GetText(1309);
                expiredT1 = expiredT1.Replace("&icon",icon);
                Content1 = Content1.Replace("&param_tr_g",expiredT1);
              }
              if(building == BuildingType.shrooms_treasury.ToString() || aValue == null)
              {
                icon = "[i:i_shroo]";
                string expiredT2 = Locale.GetText(1309);
                expiredT2 = expiredT2.Replace("&icon",icon);
                Content1 = Content1.Replace("&param_tr_s",expiredT2);
              }
            }

            // The friendship codes follow the arena pattern: a count fills &value, while details
            // fill &name from user_name. None of them set ActivityHappend.
            if(aKey == NotificationCode.FRIENDSHIP_REQUEST)
            {                
              string friendsT0 = "";
              if(htmlPart.Value.GetType() == typeof(int))
              {
                friendsT0 = Locale.GetText(1370);
                friendsT0 = friendsT0.Replace("&value","[c:#feb7b5ff]" + ((int)htmlPart.Value).ToString());
              }
              else
              {
                friendsT0 = Locale.GetText(1367);
                if(aValue != null && aValue.ContainsKey("user_name"))
                {
                  friendsT0 = friendsT0.Replace("&name","[c:#feb7b5ff]" + aValue["user_name"].ToString());
                }
              }

              Content1 = Content1.Replace("&param_fr_acc",friendsT0);
            }

            if(aKey == NotificationCode.FRIENDSHIP_CONFIRMED)
            {
              string friendsT1 = "";
              if(htmlPart.Value.GetType() == typeof(int))
              {
                friendsT1 = Locale.GetText(1368);
                friendsT1 = friendsT1.Replace("&value","[c:#feb7b5ff]" + ((int)htmlPart.Value).ToString());
              }
              else
              {
                friendsT1 = Locale.GetText(1365);
                if(aValue != null && aValue.ContainsKey("user_name"))
                {
                  friendsT1 = friendsT1.Replace("&name","[c:#feb7b5ff]" + aValue["user_name"].ToString());
                }
              }

              Content1 = Content1.Replace("&param_fr_conf",friendsT1);
            }

            if(aKey == NotificationCode.FRIENDSHIP_CANCELED)
            {
              string friendsT2 = "";
              if(htmlPart.Value.GetType() == typeof(int))
              {
                friendsT2 = Locale.GetText(1369);
                friendsT2 = friendsT2.Replace("&value","[c:#feb7b5ff]" + ((int)htmlPart.Value).ToString());
              }
              else
              {
                friendsT2 = Locale.GetText(1366);
                if(aValue != null && aValue.ContainsKey("user_name"))
                {
                  friendsT2 = friendsT2.Replace("&name","[c:#feb7b5ff]" + aValue["user_name"].ToString());
                }
              }                

              Content1 = Content1.Replace("&param_fr_rej",friendsT2);
            }           
          }
        }
        
      }
  
      // Chooses between two localized headline references, depending on whether an arena, guard,
      // quest, cave or level-up code was seen.
      if(ActivityHappend)
      {
        Content1 = Content1.Replace("&param_happend","[loc:1158]");
      }
      else
      {
        Content1 = Content1.Replace("&param_happend","[loc:1157]");
      }
  
      // Strips the whole <t> element of every placeholder still unfilled. The arena placeholder is
      // instead replaced with default localized text, so that line always shows.
      Content1 = Content1.Replace("<t text=&param_activity;>","");
      Content1 = Content1.Replace("&param_arena","[loc:1159]");
      Content1 = Content1.Replace("<t text=&param_goldmine;>","");
      Content1 = Content1.Replace("<t text=&param_level;>","");
  
      Content1 = Content1.Replace("<t text=&param_tr_g;>","");
      Content1 = Content1.Replace("<t text=&param_tr_s;>","");
      Content1 = Content1.Replace("<t text=&param_fr_rej;>","");
      Content1 = Content1.Replace("<t text=&param_fr_conf;>","");
      Content1 = Content1.Replace("<t text=&param_fr_acc;>","");
  
      // HtmlOverride replaces the binary content of window 124 for this dialog.
      Param.HtmlOverride = Content1;
      ScreenBase.OpenDialog(new DialogController(Param));
  
      // yield return 0 does not end the coroutine, so a summary still goes through the checks
      // below and is passed to HandleEvent.
      yield return 0;
    }

    // Level-up news is held back while an arena, battlefield or quest screen is current,
    // re-checking the screen every second.
    if(nws.Request == NotificationCode.LEVEL_UP)
    {
      ScreenId mode = GetCurrentScreenId();
      while(mode == ScreenId.arena || mode == ScreenId.battlefield ||
        mode == ScreenId.battlefield_quest || mode == ScreenId.quest)
      {
        yield return new WaitForSeconds(1);
        mode = GetCurrentScreenId();
      }
    }

    // Quest results wait until the battlefield screens and the debriefing screen have closed.
    if(nws.Request == NotificationCode.QUEST_FAIL || nws.Request == NotificationCode.QUEST_SUCCESS)
    {
      ScreenId nextMode = GetCurrentScreenId();
      while(nextMode == ScreenId.battlefield || nextMode == ScreenId.battlefield_quest || nextMode == ScreenId.battle_debriefing)
      {
        yield return new WaitForSeconds(1);
        nextMode = GetCurrentScreenId();
      }
    }

    // Final gate: the "AssignScreen" named lock and the dialog lock must both be released before
    // the event is handled.
    while(IxtaFen.ElementBase.NamedLocks.Contains("AssignScreen") || ScreenBase.m_LockDlg)
    {
      yield return new WaitForSeconds(1);
    }
    HandleEvent(nws);

    yield return 0;

  }

  /// <summary>
  /// Raises the volume toward World.lastUpdateTime times customPercentVolume, using 1 when there is
  /// no AudioOnGameObject. Each 0.1 s tick adds Time.deltaTime*3, so at 0.02 s frames it adds 0.06
  /// and reaches a target of 1 after about 17 ticks.
  /// </summary>
  public IEnumerator _FadeAudio(UnityEngine.GameObject _obj)
  {
    if(_obj != null)
    {
      AudioSource audio1 = _obj.GetComponent<AudioSource>();
      AudioOnGameObject aui = _obj.GetComponent<AudioOnGameObject>();
      float _cVol = 1;
      if(aui != null)
        _cVol = aui.customPercentVolume;

      if(audio1 != null)
      {
        while(audio1 != null && audio1.volume < World.lastUpdateTime * _cVol)
        {
          audio1.volume += (Time.deltaTime * 3);
          // The clamp stops the last step from overshooting the target.
          audio1.volume = Mathf.Clamp(audio1.volume,0,World.lastUpdateTime * _cVol);
          yield return new WaitForSeconds(0.1f);
        }
        
      }
    }      

    yield return 0;
  }

  /// <summary>
  /// m_Params is the element name. The current screen's canvas is searched every 0.1 s with no
  /// timeout, so the callback never fires if the element never appears.
  /// </summary>
  public IEnumerator NamedLockWaiter(object obj)
  {
    ResourceCallback Param = (ResourceCallback)obj;
    string _param = (string)Param.m_Params;
    IxtaFen.ElementBase ar = null;
    while(true)
    {
      ar = GetCurrentScreen().GetScreenCanvas().FindElement(_param);
      if(ar == null)
      {
        yield return new WaitForSeconds(0.1f);
      }
      else
      {
        break;
      }
    }

    if(Param.Callback != null)
    {
      Param.Callback(null,null);
    }

    yield return 0;
  }

  /// <summary>
  /// Fetches one pack file, records progress in lpack.loadState and on success saves it and updates
  /// the shared bundle progress bar.
  /// </summary>
  public IEnumerator LoadPack(PackLink lpack)
  {
    lpack.loadState = ArchiveLoadState.begin;
    
    string _ex = Path.GetExtension(lpack.nameLink);
    bool autoUnpack = _ex == ".txt";
    bool _isBundle = lpack.nameLink.Contains("list_bundles");
    // Only .pak files whose name lacks "list_bundles" are checked. For example "items.pak" is
    // checked, while "list_bundles.pak" and any .txt file are not.
    bool unPack = _ex == ".pak" ? !_isBundle : false;
    
    // The URL is a plain concatenation, so BaseUrl needs its own trailing separator.
    var www = new WWW(lpack.Bundle.BaseUrl + lpack.nameLink);
    yield return www;
    if(www.error == null)
    {
      lpack.loadState = ArchiveLoadState.loaded;
      if(unPack)
      {
        MemoryStream ms = null;
        try
        {
          ms = new MemoryStream(www.bytes);
          // A failed check marks the pack as an error and releases the download, so nothing is
          // saved and no callback runs.
          if(!PackFile.CheckPack(ms))
          {
            lpack.loadState = ArchiveLoadState.load_error;
            if(www != null)
            {
              www.Dispose();
              www = null;
            }
          }
        }
        catch(Exception e)
        {        
          // An exception while checking is also treated as a load error and reported with its
          // message.
          lpack.loadState = ArchiveLoadState.load_error;
          ErrorReportException.SentFormattedMSG("Error CheckPack  ? " + e.Message, "");
        }
        finally
        {
          if(ms != null)
            ms.Dispose();
          ms = null;
        }
      }

      // Only packs still marked loaded are saved, passed to the callback and counted as one more
      // file on the progress bar.
      if(lpack.loadState == ArchiveLoadState.loaded)
      {
        SavePackFile(lpack,www.bytes);
        www.Dispose();
        www = null;
        
        if(lpack.callback != null)
        {
          lpack.callback(lpack,null);
        }
        lpack.Bundle.ProgressBar.Value = lpack.Bundle.ProgressBar.Value + 1;
        // The size is read back from the saved file at packPath/nameLink and converted to MB by
        // dividing by 1048576. For example, 5242880 bytes adds 5.0.
        FileInfo fi = new FileInfo(lpack.packPath+"/"+lpack.nameLink);
        lpack.Bundle.DownloadedMb += (float)fi.Length/1048576;
        // The downloaded total is truncated for display, so 12.7 of 40 shows as "12/40 Mb".
        lpack.Bundle.ProgressBar.Text = ((int)lpack.Bundle.DownloadedMb).ToString()+"/"+lpack.Bundle.TotalMb.ToString()+" Mb";
      }

      // Waits briefly before the final dispose, which only runs if an earlier step has not already
      // released the download.
      yield return new WaitForSeconds(0.05f);
      if(www != null)
      {
        www.Dispose();
        www = null;
      }
    }
    else
    {
      // On a download error the state becomes load_error and neither the callback nor the progress
      // bar is touched.
      lpack.loadState = ArchiveLoadState.load_error;
      if(www != null)
      {
        www.Dispose();
        www = null;
      }
    }
    yield return 0;
  }

}
