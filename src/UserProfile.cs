/*
 * Holds a user's name, race, gender and body index; the index starts at zero.
 */
using Common = Utility.Common;

public class UserProfile
{
	public string UserName;

	public CharacterRace UserRace;
	
	public Gender UserGender;
	
	public int UserBodyIndex = 0;
}
