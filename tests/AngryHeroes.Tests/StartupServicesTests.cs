using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartupServicesTests
{
	/// <summary>
	/// This is the Java class the game calls on Android; AndroidJavaObject.Calls records its calls
	/// as "class.method(args)".
	/// </summary>
	const string Notifier = "com.angryheroesgame.ntf.GameNotification";

	// The start fetches the bundle list and the packs the server links (get_last_bundle_version/, check_resources/,
	// packs/), keeps the packs and unpacks their bundles in the cache; a later start on the same device takes them from
	// there and fetches none again; a bundle missing from the cache has the packs fetched again. No error is reported twice.
	[Fact]
	public void PacksAreFetchedUnpackedAndKeptInTheCache()
	{
		using (GameHarness g = new GameHarness()) {
			g.RegisterToVillage("packs@example.com", "Packer");
			string cache = ResourcesProc.GetCachedDirectory();
			string[] asked = g.Server.Requests.ToArray();
			Assert.Contains("get_last_bundle_version/", asked);
			Assert.Contains("check_resources/", asked);
			string[] packs = asked.Where(p => p.StartsWith("packs/")).ToArray();
			Assert.NotEmpty(packs);
			foreach (string pack in packs)
				Assert.True(File.Exists(cache + "/arch/" + pack.Substring("packs/".Length)), pack);
			// The bundle list holds one "name;type" line per bundle, and each name is unpacked as
			// name.u3d in the cache.
			string[] bundles = File.ReadAllLines(cache + "/" + ResourcesProc.GetBundleListFileName());
			Assert.Contains("vlg_tavern;UnityEngine.Texture2D", bundles);
			foreach (string bundle in bundles)
				Assert.True(File.Exists(cache + "/" + bundle.Split(';')[0] + ".u3d"), bundle);
			Assert.True(ResourcesProc.CheckAllResources(null, out string updated));
			Assert.NotEqual(string.Empty, updated);
			// Field 5 of a client error report, split on '#', is its message; comparing counts
			// catches any message sent twice.
			string[] messages = g.Server.ClientErrors.Select(e => e.Split('#')[5]).ToArray();
			Assert.Equal(messages.Length, messages.Distinct().Count());

			// Clearing the log here means only the second start's requests are checked.
			g.Server.Requests.Clear();
			// Restart(true) keeps the device, and so the cache; RegisterToVillage left no saved
			// login, so sign-in goes through the form by hand.
			g.Restart(true);
			g.Click("Sign in");
			g.Click("TextFieldHero");
			g.Type("packs@example.com");
			g.Click("********");
			g.Type("secret1");
			g.Click("OK");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.Contains("check_resources/", g.Server.Requests);
			// check_resources/ is still asked, but every bundle is in the cache, so no pack is
			// fetched.
			Assert.DoesNotContain(g.Server.Requests, p => p.StartsWith("packs/"));

			// Losing a single bundle is enough to have its packs fetched and unpacked again.
			File.Delete(cache + "/vlg_tavern.u3d");
			g.Restart(true);
			g.SignIn("packs@example.com", "secret1");
			Assert.Equal(ScreenId.village, GameHarness.Screen);
			Assert.True(File.Exists(cache + "/vlg_tavern.u3d"));
		}
	}

	// An error message goes to log_client_error/ once; after ten minutes of game time it is forgotten when another
	// message comes, and may be reported again.
	[Fact]
	public void AnErrorIsReportedOncePerMessageForTenMinutes()
	{
		using (GameHarness g = new GameHarness()) {
			ErrorReportException.SentFormattedMSG("report A", "trace");
			// This second "report A" is dropped as a repeat.
			ErrorReportException.SentFormattedMSG("report A", "trace");
			float step = PlayerLoop.FrameSeconds;
			// Seven frames of 100 s come to 700 s of game time, past the ten minutes; the frame
			// step is put back right after.
			PlayerLoop.FrameSeconds = 100f;
			PlayerLoop.RunFrames(7);
			PlayerLoop.FrameSeconds = step;
			// This "report A" is still dropped: the old message is forgotten only when another one
			// comes, which here is B, and then A goes out again.
			ErrorReportException.SentFormattedMSG("report A", "trace");
			ErrorReportException.SentFormattedMSG("report B", "trace");
			ErrorReportException.SentFormattedMSG("report A", "trace");
			g.Settle();
			Assert.Equal(new[] { "report A", "report B", "report A" }, g.Server.ClientErrors.Select(e => e.Split('#')[5]).Where(m => m.StartsWith("report")));
		}
	}

	// Going to the background and back syncs the time with the server each way (sync_time/); on Android the game also
	// hands the notification service its session and focus, and a notification the player opened it from (an arena
	// fight: "-1") brings the arena. Off Android the notification service is not asked.
	[Fact]
	public void PauseSyncsTimeAndOnAndroidFollowsTheOpenedNotification()
	{
		using (GameHarness g = new GameHarness()) {
			try {
				g.RegisterToVillage("pause@example.com", "Pauser");
				AndroidJavaObject.Reset();
				g.Server.Requests.Clear();
				// One sync_time/ is sent on pausing and one on resuming, so two in all.
				PlayerLoop.Pause(true);
				PlayerLoop.RunFrames(30);
				PlayerLoop.Pause(false);
				Assert.True(g.RunUntil(() => g.Requests("sync_time/") == 2));
				// Off Android the notification service is never asked.
				Assert.DoesNotContain(AndroidJavaObject.Calls, c => c.StartsWith(Notifier));
				Assert.Equal(ScreenId.village, GameHarness.Screen);

				// Only the platform value makes the game take the Android branch; finally puts it
				// back so later tests run off Android.
				Application.platform = RuntimePlatform.Android;
				// The answer is set before pausing, so the opened notification is read during the
				// pause.
				AndroidJavaObject.Answer(Notifier, "getActiveNotification", "-1^");
				PlayerLoop.Pause(true);
				Assert.True(g.RunUntil(() => GameHarness.Screen == ScreenId.arena));
				Assert.Contains(Notifier + ".setSessionHS(" + ServerHandler.serverTag + ")", AndroidJavaObject.Calls);
				Assert.Contains(AndroidJavaObject.Calls, c => c.StartsWith(Notifier + ".setFocus("));
			}
			finally {
				Application.platform = RuntimePlatform.WindowsPlayer;
				AndroidJavaObject.Reset();
			}
		}
	}
}
