/*
 * Checks that a host list saved with HostConfig.SaveForGame comes back through HostConfig.Read,
 * using a temporary data folder whose Resources hold the config.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HostConfigTests
{
	// ServerHandler learns its server URL from the host list that HostConfig.SaveForGame writes into Resources.
	[Fact]
	public void SavedHostListIsReadBackThroughResources()
	{
		string data = Directory.CreateTempSubdirectory("config").FullName;
		Directory.CreateDirectory(Path.Combine(data, "Resources"));
		// The first Read starts from this empty config.bytes.
		File.WriteAllBytes(Path.Combine(data, "Resources", "config.bytes"), new byte[0]);
		string before = Application.dataPath;
		// Application.dataPath is shared static state; the assembly attribute above keeps tests
		// from running in parallel while it is changed.
		Application.dataPath = data;
		try {
			HostConfig config = HostConfig.Read();
			config.Hosts = new Dictionary<string, string> { { "local", "http://127.0.0.1:8089/" }, { "other", "http://other/" } };
			config.ActiveHost = "local";
			config.Version = "1.0";
			config.SaveForGame();

			HostConfig read = HostConfig.Read();
			Assert.True(read.m_Debug);
			Assert.Equal("1.0", read.Version);
			Assert.Equal("http://127.0.0.1:8089/", read.Hosts[read.ActiveHost]);
			// Both hosts come back, not only the active one.
			Assert.Equal(2, read.Hosts.Count);
		} finally {
			// Restored even when an assertion throws.
			Application.dataPath = before;
		}
	}
}
