/// <summary>
/// A request with no form fields aimed at shrooms_cave/cancel/, naming "current_user;user" as its
/// model.
/// </summary>
internal class CancelShroomsCavePacket : Packet
{
    internal CancelShroomsCavePacket()
    {
    }

    internal override string GetAddUrl()
    {
        return "shrooms_cave/cancel/";
    }

    internal override string GetModelName()
    {
        return "current_user;user";
    }
} //CancelShroomsCavePacket
