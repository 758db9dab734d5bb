using System;

/// <summary>A packet waiting in ServerHandler's queue with the handler its answer goes to.</summary>
internal class PacketRequest
{
	internal Packet packet;
	/// <summary>
	/// Gets the answer's keys as Packet.UseEvent lets them through.
	/// </summary>
	internal EventHandler callback;
	internal bool use_init;
}
