/*
 * Coroutines that `World` starts for downloads and timed UI work. They fetch a file by URL with
 * retries and a connection notice, and load asset bundles so that repeat requests for the same
 * name wait on one download. They download a bundle's archive packs with a progress bar, animate
 * numeric labels from two queues, and wait for a scene, a placeholder object, a scroll or an asset
 * unload before running a callback. Most take a context object whose `Callback` field receives the
 * result. Shared state is `listenersByName` (pending bundle waiters by name) and the `eventQueue`
 * and `secondaryEventQueue` label queues.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public partial class World : MonoBehaviour 
{
	#region Cloud
	/// <summary>
	/// Expects a `ResourceCallback` whose `m_Params` holds the URL. The download loop only exits on
	/// a request without error. On success `m_Params` is replaced by a `DownloadedFile`, so the
	/// callback receives the same `req` now carrying the bytes and URL.
	/// </summary>
	IEnumerator LoadFileFromServer(object context)
	{
		ResourceCallback req = (ResourceCallback)context;
		string url = (string)req.m_Params;
		int iTries=3;
		WWW query = null;
		DownloadedFile loaded=null;

		bool _bContinue=true, lock_dialog=false;
		while (_bContinue)
		{
			query = new WWW(url);
			yield return query;
			// Each failed attempt is disposed and counted down. With `iTries` starting at 3, the
			// notice path is first reached on the fourth failure in a row (3, 2, 1, 0, -1).
			if(query.error!=null)
			{
				iTries--;
				query.Dispose();
				query=null;

				if(iTries<0)
				{
					// While the dialog with id 9999 exists, further failures show no second notice
					// and keep retrying silently.
					if( ScreenBase.GetDialogWnd(9999)==null )
					{
					lock_dialog=true;
					ErrorReportException.SentFormattedMSG("Error : Load file from server "+url,"LoadFileFromServer");


					string stHeader = string.Empty, stMSG = string.Empty;

					stHeader		= Locale.GetText(1174);
					if (stHeader == string.Empty)
					stHeader = "Internet problem";

					stMSG			= Locale.GetText(1175);
					if (stMSG == string.Empty)
					stMSG = "There was a problem with your internet connection. Please check your settings. This is online game and it requires a permanent internet connection.";

					ServerHandler.ShowNoticeDialog(stHeader, stMSG,false);
					}

					// Once a notice has been raised and dialog 9999 is gone again, the counter is
					// reset so another four attempts run before the next notice.
					if( ScreenBase.GetDialogWnd(9999) == null && lock_dialog )
					{
						iTries=3;
					}
					

				}
			}
			else
			{
				_bContinue=false;
			}
		}

		if(query!=null)
		{
			loaded = new DownloadedFile(query.bytes);			
			loaded.url=url;
			req.m_Params = loaded;
			query.Dispose();
		}
		query = null;

		if (req != null && req.Callback!=null)
		{
			if(loaded!=null)
				req.Callback(null, req);
			else
				req.Callback(null, null);
		}
		yield return 0;
	}

	/// <summary>
	/// Endless label animator, polled every 0.5 s. `Row` is the starting value and `Column` the
	/// signed change. The caption steps by one every 0.01 s, and the step doubles on each pass
	/// after the eleventh. For example, Row 100 and Column 5 shows 101, 102, 103, 104, then finally
	/// 105 (`iStart` + original `Column`). Row 50 and Column -3 shows 49, 48, then 47.
	/// </summary>
	IEnumerator TextAnimProcess()
	{
		while (true)
		{
			if (eventQueue.Count > 0)
			{
				LabelSlot task = eventQueue.Dequeue();
				if (task != null && task.Caption!=null)
				{
					int iStart = 0;
                    int progress = 0;
					iStart = progress = task.Row;
					int iIncrement = 1;
					int iEnd = task.Column;
					int iProgress = iEnd;
                    int iSign = iEnd < 0 ? -1 : 1;

                    int iRepeat = 0;
					while (true)
                    {
                        if (iRepeat > 10)
                            iIncrement = iIncrement * 2;

						// `iEnd` becomes a positive remaining distance after the first pass, so
						// `Math.Abs` only matters on the first check.
						int iNewPorgress = Math.Abs(iEnd) - iIncrement;
						if (iNewPorgress <= 0)
						{
                            int text_index = iStart + iProgress;
                            if (text_index >= 0)
							    task.Caption.Text = GetText(text_index);
							yield return 0;
							break;
						}
						iEnd = iNewPorgress;
                        progress = progress + iIncrement * iSign;
                        if (progress >= 0)
						    task.Caption.Text = GetText(progress);
						yield return new WaitForSeconds(0.01f);
                        iRepeat = iRepeat + 1;
					}

					// Entries that queued up during the animation are not animated. The first
					// one's `Row` plus every dequeued `Column` is shown at once on the last
					// entry's caption.
					bool bFirst = true;
					int iTotal = 0;
					LabelSlot taskLast = null;
					while (eventQueue.Count > 0)
					{
						taskLast = eventQueue.Dequeue();
						if (bFirst)
						{
							bFirst = false;
							iTotal = taskLast.Row;
						}
						iTotal = iTotal + taskLast.Column;
					}
					if (bFirst == false && taskLast!=null && taskLast.Caption != null && iTotal >= 0)
					{
						taskLast.Caption.Text = GetText(iTotal);
					}
				}
			}

			// Same stepping for the secondary queue, except that negative text indices are passed
			// to `GetText` instead of being skipped.
			if (secondaryEventQueue.Count > 0)
			{
				LabelSlot task = secondaryEventQueue.Dequeue();
				if (task != null && task.Caption != null)
				{
					int iStart = 0;
					int iProgress = 0;
					iStart = iProgress = task.Row;
					int iIncrement = 1;
					int iEnd = task.Column;
					int iProgress2 = iEnd;
                    int iSign = iEnd < 0 ? -1 : 1;

                    int iRepeat = 0;
                    while (true)
                    {
                        if (iRepeat > 10)
                            iIncrement = iIncrement * 2;

                        int iNewPorgress2 = Math.Abs(iEnd) - iIncrement;
                        if (iNewPorgress2 <= 0)
						{
							int iText = iStart + iProgress2;
							task.Caption.Text = GetText(iText);
							yield return 0;
							break;
						}
                        iEnd = iNewPorgress2;
						iProgress = iProgress + iIncrement * iSign;
						task.Caption.Text = GetText(iProgress);
						yield return new WaitForSeconds(0.01f);
						iRepeat = iRepeat + 1;
                    }

					bool bFirst = true;
					int iTotal = 0;
					LabelSlot taskLast = null;
					while (secondaryEventQueue.Count > 0)
					{
						taskLast = secondaryEventQueue.Dequeue();
						if (bFirst)
						{
							bFirst = false;
							iTotal = taskLast.Row;
						}
						iTotal = iTotal + taskLast.Column;
					}
					if (bFirst == false && taskLast != null && taskLast.Caption!=null)
					{
						taskLast.Caption.Text = GetText(iTotal);
					}
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	#endregion

	#region Idle
	/// <summary>
	/// Checks once per second whether `isLoadingScreen` is set, then shows the given dialog (if
	/// any) and ends.
	/// </summary>
	IEnumerator WorkingIdle(Dialog _callback)
	{
		while (true)
		{
			if (isLoadingScreen)
			{
				if (_callback != null) _callback.Show();
				yield return 0;
				yield break;
			}

			yield return new WaitForSeconds(1);
		}
	}
	#endregion

	#region Cloth
	/// <summary>
	/// Loads one `ResourceEntry` from its URL. The first request for a name registers an empty
	/// waiter list in `listenersByName`. Later unloaded requests for that name are marked
	/// `IsBundle`, appended to the list and skip their own download.
	/// </summary>
	IEnumerator LoadResourceObjectFromServer(object arg)
	{
		WWW query = null;
		ResourceEntry obj = (ResourceEntry)arg;
		Caching.expirationDelay = 0;

		if (!obj.bLoaded)
		{
			if (listenersByName.ContainsKey(obj.name))
			{
				obj.IsBundle = true;
				listenersByName[obj.name].Add(obj);
				yield return 0;
			}
			else
			{
				listenersByName.Add(obj.name, new List<ResourceEntry>());
			}
		}

		if (!obj.IsBundle)
		{
			// The entry's own download runs only when it was not merged into an earlier request
			// for the same name.
			query = new WWW(obj.url);
			if (query != null)
			{
				if (query.error != null)
				{
					ErrorReportException.SentFormattedMSG("Error: m_query.error != null 0 ******************"+query.error, string.Empty);
				}
				yield return query;

				if (query.isDone)
				{
					if (query.error == null)
					{
						// `IsReady` entries already own a `Texture2D`, and the downloaded image is
						// written into it.
						if (obj.IsReady == true)
						{
							query.LoadImageIntoTexture((Texture2D)obj.Asset);
						}
						else if (query.assetBundle != null && query.assetBundle.mainAsset!=null)
						{
							if (query.assetBundle.mainAsset.GetType() == typeof(GameObject))
							{
								GameObject objToInst = (GameObject)query.assetBundle.mainAsset;
								// The bundle's main `GameObject` is instantiated and the bundle is
								// unloaded with false, which keeps the instantiated copy alive.
								obj.Asset = GameObject.Instantiate(objToInst);
								query.assetBundle.Unload(false);
								obj.Asset.name = obj.name;

								if (obj.Category != null && obj.Category.Callback != null)
								{
									obj.Category.Callback(obj.Asset, obj.Category);
								}
								// Waiters are found by the lowercased name of the loaded object.
								// They are reached only when that matches the key registered from
								// `obj.name`. Each waiter gets the same asset and its own
								// callback, and then the key is dropped.
								if (listenersByName.ContainsKey(obj.Asset.name.ToLower()))
								{
									List<ResourceEntry> listMerged = listenersByName[obj.Asset.name.ToLower()];
									for (int i = 0; i < listMerged.Count; ++i)
									{
										listMerged[i].Asset = obj.Asset;
										if (listMerged[i].Category != null && listMerged[i].Category.Callback != null)
										{
											listMerged[i].Category.Callback(obj.Asset, listMerged[i].Category);
										}
									}
									listenersByName.Remove(obj.Asset.name.ToLower());
								}
							}
							else
							{
								// Non-`GameObject` main assets are loaded by name and cached with
								// the entry's `IsRequested` flag. The callback still runs with
								// null if the load failed.
								UnityEngine.Object objLoad = query.assetBundle.Load(query.assetBundle.mainAsset.name);
								if (objLoad == null)
								{
									ErrorReportException.SentFormattedMSG("obj==null : " + query.assetBundle.mainAsset.name, StackTraceUtility.ExtractStackTrace());
								}

								if (objLoad != null)
									ResourceCache.CacheObject(objLoad, obj.IsRequested);
								query.assetBundle.Unload(false);

								if (obj.Category != null && obj.Category.Callback != null)
								{
									obj.Category.Callback(objLoad, obj.Category);
								}
								if (objLoad != null && listenersByName.ContainsKey(objLoad.name.ToLower()))
								{
									List<ResourceEntry> listMerged = listenersByName[objLoad.name.ToLower()];
									for (int i = 0; i < listMerged.Count; ++i)
									{
										listMerged[i].Asset = objLoad;
										if (listMerged[i].Category != null && listMerged[i].Category.Callback != null)
										{
											listMerged[i].Category.Callback(objLoad, listMerged[i].Category);
										}
									}
									listenersByName.Remove(objLoad.name.ToLower());
								}
							}
						}
					}
					else
					{
						// A failed download on unmounted external storage also shows a notice
						// before the error is reported.
						if (IsExternalStorageUsed() && IsExternalStorageMounted()==false)
						{
							ShowDialog("ib_notice", Locale.GetText(1452), Locale.GetText(1453), SoundKind.ui_negative);
						}
						
						ErrorReportException.SentFormattedMSG("Error: m_query.error != null " + query.error+" "+obj.url+" "+IsExternalStorageUsed()+" "+IsExternalStorageMounted()," World 1 : STACK = "+StackTraceUtility.ExtractStackTrace());
					}
				}
				obj = null;
				query.Dispose();
				query = null;
			}
		}
		yield return 0;
	}
	#endregion
	
	#region Archive
	/// <summary>
	/// Walks `ArchiveNames` in order. A pack already present in the local folder only adds to the
	/// progress. A missing pack is fetched through the `LoadByLink` coroutine, and this coroutine
	/// polls its `loadState`.
	/// </summary>
	IEnumerator LoadArchivedResources(object arg)
	{
		Dictionary<DirectoryInfo, string> dicLoaded = new Dictionary<DirectoryInfo, string>();

		string szCachedFolder = ResourcesProc.GetCachedDirectory()+"/";
		string szArchSaveFolder = szCachedFolder + "/"+"arch"+"/";
		Bundle loadArchive = (Bundle)arg;
		
		loadArchive.ProgressBar.Value = 0;
		loadArchive.ProgressBar.MaxValue = loadArchive.ArchiveNames.Count;
		loadArchive.ProgressBar.WriteValue = false;

		float fTotalDownloaded = 0;
		// Integer megabytes for the progress text; for example, 5,500,000 bytes gives 5.
		int iConstSizeData = loadArchive.TotalBytes / (1024*1024);
		
		yield return new WaitForSeconds(0.01f);
		bool bAllIsOk=false;

		for(int i=0; i<loadArchive.ArchiveNames.Count;++i)
		{
			string stArchFileName = (string)loadArchive.ArchiveNames[i];
			loadArchive.TotalMb = iConstSizeData;
			
			PackLink loadArch = new PackLink(loadArchive, stArchFileName, szArchSaveFolder, OnPackLoaded);
			loadArch.loadState = ArchiveLoadState.begin;

			if(TryLoadLocalPack(szArchSaveFolder, stArchFileName, ref fTotalDownloaded, iConstSizeData,i, loadArchive))
			{
				// Local megabytes are not added again while the bundle is being reloaded.
				if (!loadArchive.IsReloading)
				{
					loadArch.Bundle.DownloadedMb += fTotalDownloaded;
				}
				fTotalDownloaded = 0;
				loadArchive.ProgressBar.Value = i;
				loadArchive.ProgressBar.Text = ((int)loadArch.Bundle.DownloadedMb).ToString() + "/" + iConstSizeData.ToString() + " Mb";
				bAllIsOk=true;
			}
			else
			{
				bAllIsOk=false;
				int iTries=3;
				bool bBadEnded=false;

				while(loadArch.loadState!=ArchiveLoadState.loaded && !bBadEnded)
				{
					// Started by name, so it can be stopped by name elsewhere; `PackLink` carries
					// the state it updates.
					StartCoroutine("LoadByLink", loadArch);

					while(loadArch.loadState==ArchiveLoadState.begin)
					{
						yield return new WaitForSeconds (0.05f);
					}

					// A `save_error` aborts at once with the exit dialog. A `check_error` retries
					// without using up a try. A `load_error` uses one, and the fourth (3 to -1)
					// shows the connection error and stops the whole loop.
					switch(loadArch.loadState)
					{
					case ArchiveLoadState.loaded:
						{
							loadArchive.IsReloading=false;
							bBadEnded=false;
						}
					break;

					case ArchiveLoadState.save_error:
						iTries=-1;
						bBadEnded=true;
						ShowExitDialog();
						break;

					case ArchiveLoadState.check_error:break;
					case ArchiveLoadState.load_error:
						iTries--;	
					break;
					}

					if(loadArch.loadState == ArchiveLoadState.load_error && iTries<0)
					{
						bBadEnded = true;
						ShowConnectionError(loadArch);
						break;
					}
				}// end do while
			
				if(bBadEnded)
				{
					break;
				}
			}// end if/else
		}// end for

		// `bAllIsOk` reflects only the last archive handled. The final `OnPackLoaded` call with
		// null happens only when that archive came from local storage, while downloaded packs were
		// given `OnPackLoaded` through their `PackLink`.
		if(bAllIsOk)
		{
			OnPackLoaded(loadArchive,null);
		}

		yield return new WaitForSeconds(0.1f);
		yield return 0;
	}
	#endregion

	#region Scene
	/// <summary>
	/// Polls every 0.1 s until a `GameObject` named `context.name` with a `Scene` component exists.
	/// It then polls until that scene reports `m_bInited` and passes it to the callback.
	/// </summary>
	IEnumerator WaitSceneLoad(object arg)
	{
		SceneEventData context = (SceneEventData)arg;
		Scene goCompare=null;
		GameObject objFind=null;
		while(goCompare==null)
		{
			objFind = GameObject.Find(context.name);
			if(objFind != null)
			{
				goCompare = objFind.GetComponent<Scene>();
			}
			yield return new WaitForSeconds(0.1f);
		}

		while(true)
		{
			if(goCompare.m_bInited)
			{
				if(context.Callback!=null)
				{
					context.Callback(goCompare, null);
				}
				yield return 0;
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}// end true
		yield break;
	}
	#endregion
	
	#region Wait
	IEnumerator WaitAllTexturesLoaded(object arg)
	{
		ResourceCallback clbWait = (ResourceCallback)arg;
		GameObject objFind=null;
		// The wait runs after each lookup, so the callback comes at least 0.05 s after the
		// placeholder appears.
		while(objFind == null)
		{
			objFind = GameObject.Find(PlaceholderType.GetName());
			yield return new WaitForSeconds(0.05f);
		}

		if (clbWait != null && clbWait.Callback != null)
		{
			clbWait.Callback(objFind, clbWait);
		}
		yield return 0;
	}
	#endregion

	#region Scroll
	/// <summary>
	/// Scrolls right by `m_Size.x` over `m_Time` seconds, moving `m_Size.x * deltaTime / m_Time`
	/// each frame. For example, 300 over 0.5 s at 0.1 s frames moves 60 per frame.
	/// </summary>
	IEnumerator ScrollAnim(object arg)
	{
		ScrollTransition transition = (ScrollTransition)arg;
		float fTargetX = transition.m_ScrollGroup.ScrollPosition.x + transition.m_Size.x;
		float fTimeLeft = transition.m_Time;
		while (fTimeLeft > 0f)
		{
			fTimeLeft = fTimeLeft - Time.deltaTime;
			float fCurrentX = transition.m_ScrollGroup.ScrollPosition.x + transition.m_Size.x * Time.deltaTime / transition.m_Time;
			transition.m_ScrollGroup.ScrollPosition = new Vector2(fCurrentX, transition.m_ScrollGroup.ScrollPosition.y);
			yield return null;
		}

		// Snaps to the target fixed at the start, removing any overshoot from the last frame. A
		// `m_Time` of zero or less skips the loop and jumps straight here.
		transition.m_ScrollGroup.ScrollPosition = new Vector2(fTargetX, transition.m_ScrollGroup.ScrollPosition.y);
		if (transition.m_Clb != null)
		{
			transition.m_Clb(null, null);
		}
		yield return 0;
	}
	#endregion

	/// <summary>
	/// Dialogs are locked via `ScreenBase.m_LockDlg` until the `UnloadUnusedAssets` operation,
	/// which the yield waits on, has finished.
	/// </summary>
	IEnumerator Unload()
	{
		ScreenBase.m_LockDlg = true;
		var textureAssets = Resources.UnloadUnusedAssets();
		yield return textureAssets;
		ScreenBase.m_LockDlg = false;
		yield return 0;
	}
}
