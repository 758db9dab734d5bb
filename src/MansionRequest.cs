/// <summary>
/// Request packet for the mansion index endpoint; it sends the given user id as the form field "id"
/// when one is supplied.
/// </summary>
internal class MansionRequest : Packet
{
    internal MansionRequest(string user_id) {
        m_form.AddField("id", user_id);
    }
    internal MansionRequest() {
    }


    internal override string GetAddUrl() {
        return "mansion/index/";
    }

    internal override string GetModelName() {
        return "userbuildings;mansion";
    }
}
