/// <summary>
/// Packet with no form fields, sending to gambling/slot_machine_index/ with model name
/// slot_machine.
/// </summary>
internal class SlotMachinePacket : Packet
{
	internal SlotMachinePacket()
	{
	}

	internal override string GetAddUrl()
	{
		return "gambling/slot_machine_index/";
	}

	internal override string GetModelName()
	{
		return "slot_machine";
	}
}
