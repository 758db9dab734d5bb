/// <summary>
/// Posts fieldType as the hours form field to guard/start/, with models current_user;user.
/// </summary>
internal class GuardStartPacket : Packet {
   internal GuardStartPacket(int fieldType, int periodType, int page) { m_form.AddField("hours", fieldType); }

   internal override string GetAddUrl() {
      return "guard/start/";
   }

   internal override string GetModelName() {
      return "current_user;user";
   }
}
