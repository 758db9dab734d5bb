// The accessor forms (get_CurrRace()) some files call beside the properties.
internal static class PlayerDataAccessors
{
	/// <summary>
	/// Extension forms so calls written as get_CurrRace() compile; each only reads the property.
	/// </summary>
	internal static CharacterRace get_CurrRace(this PlayerData player)
	{
		return player.CurrRace;
	}

	internal static Gender get_CurrGender(this PlayerData player)
	{
		return player.CurrGender;
	}
}
