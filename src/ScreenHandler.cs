using System;
using System.Collections;
using System.Collections.Generic;
using bugreport;
using IxtaFen;
using UnityEngine;

// Token: 0x02000007 RID: 7
internal class ScreenHandler : MonoBehaviour
{
	// Token: 0x0700005B RID: 91 RVA: 0x000043D6 File Offset: 0x000025D6
	public ScreenHandler()
	{
		// -1 means no tutorial step yet.
		this.m_iStepTutor = -1;
		this.aRequireObjects = new Dictionary<string, int>();
	}

	// Token: 0x14000001 RID: 1
	// (add) Token: 0x0700005E RID: 94 RVA: 0x000044B8 File Offset: 0x000026B8
	// (remove) Token: 0x0700005F RID: 95 RVA: 0x000044EC File Offset: 0x000026EC
	internal static event EventHandler ScreenChanged;

	/// <summary>
	/// Initalize variables.
	/// </summary>
	// Token: 0x060000D8 RID: 216 RVA: 0x00004734 File Offset: 0x00002934
	private void Start()
	{
		// The restart is only queued; it runs on the next Update. m_runOnStartup keeps this first
		// load from starting a tutorial step.
		this.RequestFocusApp();
		this.m_runOnStartup = true;
	}

	// Token: 0x060000D9 RID: 217 RVA: 0x00004744 File Offset: 0x00002944
	internal void Update()
	{
		if (ScreenHandler.CurrentState == LoadState.done && ScreenHandler.ActiveScreen != null)
		{
			ScreenHandler.ActiveScreen.Update();
		}
		// Any RequestFocusApp call takes effect once, here, on the next frame.
		if (this.m_RestartGameFlag)
		{
			this.m_RestartGameFlag = false;
			ScreenHandler.CurrentState = LoadState.init;
			base.StartCoroutine("FocusApp");
		}
	}

	// Token: 0x060000DA RID: 218 RVA: 0x00004798 File Offset: 0x00002998
	internal void Draw()
	{
		// While loading, only the loader and its progress dialog are drawn. DrawSpecDialogs runs
		// in every state.
		if (ScreenHandler.CurrentState == LoadState.init)
		{
			if (this.container != null)
			{
				this.container.Draw();
			}
			if (this.m_ScreenResourcesDialog != null)
			{
				this.m_ScreenResourcesDialog.Draw();
			}
		}
		if (ScreenHandler.CurrentState == LoadState.done && ScreenHandler.ActiveScreen != null)
		{
			ScreenHandler.ActiveScreen.Draw();
		}
		if (ScreenHandler.ActiveScreen != null)
		{
			ScreenHandler.ActiveScreen.DrawSpecDialogs();
		}
	}

	// Token: 0x060000DB RID: 219 RVA: 0x00004818 File Offset: 0x00002A18
	private void LoadScreenResources_Event(object sender, EventArgs e)
	{
		// Each resource counts once, by its string form; repeats are ignored.
		if (this.aRequireObjects.ContainsKey(sender.ToString()))
		{
			return;
		}
		this.aRequireObjects.Add(sender.ToString(), 0);
	}

	// Token: 0x060000DC RID: 220 RVA: 0x00004840 File Offset: 0x00002A40
	private void LoadScreenResources()
	{
		this.aRequireObjects.Clear();
		this.m_iLoadingProgress = 0;
		ScreenHandler.TotalLoadSteps = 0;
		// Ends loading: state back to done, loader UI dropped, listener removed, then a server
		// packet and Reload.
		ScreenHandler.CurrentState = LoadState.done;
		this.container = null;
		this.m_ScreenResourcesProgressBox = null;
		this.m_ScreenResourcesDialog = null;
		// A new delegate on the same method and instance matches the one added in FocusApp.
		ResourceCache.RemoveResourceLoadedListener(new EventHandler(this.LoadScreenResources_Event));
		ScreenHandler.CurrentScreenId = ScreenId.invalid;
		ServerHandler.SendPacket(new BlankPacket());
		// ActiveScreen must be set by now.
		ScreenHandler.ActiveScreen.Reload();
	}

	// Token: 0x060000DD RID: 221 RVA: 0x000048B0 File Offset: 0x00002AB0
	private DialogWindowData initLoadScreenResourcesWnd()
	{
		return new DialogWindowData
		{
			name = "Loading",
			btn_list = null,
			caption = string.Empty,
			content = "<h>\r\n                        <f>\r\n                        <v>\r\n                        <f>\r\n                        <f>\r\n                        <e eid=0; width=70.46%;>\r\n                        <f>\r\n                        </v>\r\n                        <f>\r\n                        </h>",
			top = 5f,
			left = 4f,
			WindowX = 25f,
			WindowY = 81.1f,
			width = 46.21814f,
			heigth = 13.5f,
			style = WindowStyle.SingleFrame,
			isModal = false
		};
	}

	// Token: 0x060000DE RID: 222 RVA: 0x00004944 File Offset: 0x00002B44
	internal void DestroyScreen()
	{
		// The cache is released before the screen is destroyed. Unused assets are unloaded last,
		// after ActiveScreen is cleared.
		ResourceCache.ReleaseScreenResources();
		if (ScreenHandler.ActiveScreen != null)
		{
			ScreenHandler.ActiveScreen.Destroy();
		}
		ScreenHandler.ActiveScreen = null;
		Resources.UnloadUnusedAssets();
	}

	// Token: 0x060000DF RID: 223 RVA: 0x00004969 File Offset: 0x00002B69
	private void CreateSkin(UnityEngine.Object assigned, ResourceCallback wd)
	{
	}

	/// <summary>
	/// Restarts the game, focuses on app.
	/// </summary>
	// Token: 0x060000E0 RID: 224 RVA: 0x000027DD File Offset: 0x000009DD
	private IEnumerator FocusApp()
	{
		World.Instance.StartCoroutine("UnloadUnUsed");
		// yield return 0 waits one frame; the method then carries on.
		if (ScreenHandler.CurrentScreenId == ScreenId.init || ScreenHandler.TotalLoadSteps == 0)
		{
			ScreenHandler.CurrentState = LoadState.done;
			yield return 0;
		}
		if (World.isCheatEnabled)
		{
			// Cleared here; LoadScreenResourcesEx waits until it turns true again.
			StyleSkinManager.isSkinDirty = false;
			ResourceCallback skin = new ResourceCallback(new LoadCallback(this.CreateSkin), null);
			World.Instance.StartNamedCoroutine("CreateSkin", skin);
		}
		this.container = new LoaderCanvas();
		this.container.Rect = new Rect(0f, 0f, Screen.width, Screen.height);
		this.m_ScreenResourcesProgressBox = new ProgressBarColored();
		this.m_ScreenResourcesProgressBox.Padding = 2f;
		// The bar's maximum is the step count as it stands at this moment.
		this.m_ScreenResourcesProgressBox.MaxValue = ScreenHandler.TotalLoadSteps;
		this.m_ScreenResourcesProgressBox.Value = 0f;
		DialogOptions screenData = new DialogOptions();
		screenData.Template = this.initLoadScreenResourcesWnd();
		screenData.ShowButton = false;
		screenData.HtmlElements = new Dictionary<int, ElementClickInfo>();
		screenData.UseHtmlElements = true;
		ElementClickInfo progressElement = new ElementClickInfo();
		progressElement.element = this.m_ScreenResourcesProgressBox;
		screenData.HtmlElements.Add(0, progressElement);
		DialogController screenLoader = new DialogController(screenData);
		this.m_ScreenResourcesDialog = screenLoader.GetDialog();
		// Added before the load coroutine starts.
		ResourceCache.AddResourceLoadedListener(new EventHandler(this.LoadScreenResources_Event));
		base.StartCoroutine("LoadScreenResourcesEx");
		yield return 0;
	}

	/// <summary>
	/// Sends the restart game.
	/// </summary>
	// Token: 0x060000E1 RID: 225 RVA: 0x00004A15 File Offset: 0x00002C15
	internal void RequestFocusApp()
	{
		this.m_RestartGameFlag = true;
	}

	// Token: 0x060000E2 RID: 226 RVA: 0x00004A20 File Offset: 0x00002C20
	internal void QuitApplication()
	{
		Application.Quit();
	}

	/// <summary>
	/// Loads the screen resources coroutine.
	/// </summary>
	// Token: 0x060000E3 RID: 227 RVA: 0x00004A29 File Offset: 0x00002C29
	private IEnumerator LoadScreenResourcesEx()
	{
		this.aRequireObjects.Clear();
		if (World.isCheatEnabled)
		{
			while (!StyleSkinManager.isSkinDirty)
			{
				yield return new WaitForSeconds(0.05f);
			}
		}
		if (ScreenHandler.CurrentScreenId != ScreenId.init)
		{
			World.RestoreScreen(ScreenHandler.CurrentScreenId);
		}
		// The first load after Start skips this. Later restarts resume the tutorial at a step the
		// screen turns safe.
		if (!this.m_runOnStartup)
		{
			this.m_iStepTutor = World.GetCurrentScreen().GetSafeStepTutor(this.m_iStepTutor);
			World.StartTutorialStep(this.m_iStepTutor);
		}
		this.m_runOnStartup = false;
		// The bar advances one step every 0.05 s; for example, 40 steps take about 2 s. Value must
		// equal MaxValue exactly, and with 0 steps the loop is skipped.
		while (this.m_ScreenResourcesProgressBox.Value != this.m_ScreenResourcesProgressBox.MaxValue)
		{
			yield return new WaitForSeconds(0.05f);
			this.m_iLoadingProgress++;
			this.m_ScreenResourcesProgressBox.Value = this.m_iLoadingProgress;
		}
		this.m_iLoadingProgress = 0;
		// State is done and the screen reloaded before WakeUp.
		this.LoadScreenResources();
		ScreenHandler.ActiveScreen.WakeUp();
		yield return 0;
	}

	// Token: 0x0400006F RID: 111
	private int m_iStepTutor;

	// Token: 0x04000070 RID: 112
	private Dictionary<string, int> aRequireObjects;

	// Token: 0x04000071 RID: 113
	internal static int TotalLoadSteps;

	// Token: 0x04000072 RID: 114
	private int m_iLoadingProgress;

	// Token: 0x04000073 RID: 115
	private bool m_RestartGameFlag;

	// Token: 0x04000074 RID: 116
	internal static LoadState CurrentState;

	// Token: 0x04000075 RID: 117
	internal static ScreenId CurrentScreenId = ScreenId.init;

	// Token: 0x04000077 RID: 119
	internal static ScreenBase ActiveScreen;

	// Token: 0x04000078 RID: 120
	private static object _obj_close_popup;

	// Token: 0x04000079 RID: 121
	private LoaderCanvas container;

	// Token: 0x0400007A RID: 122
	private ProgressBarColored m_ScreenResourcesProgressBox;

	// Token: 0x0400007B RID: 123
	private ErrorDialog m_ScreenResourcesDialog;

	// Token: 0x0400007C RID: 124
	private bool m_runOnStartup;
}
