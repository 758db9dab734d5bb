/*
 * A tavern request with no parameters to skip the quest, whose reply is read under the user and
 * current_user models.
 */
using Extensions;

internal class SkipQuestPacket : Packet
{
    internal SkipQuestPacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "tavern/skip_quest/";
    }

    internal override string GetModelName()
    {
        return "user;current_user";
    }
}
