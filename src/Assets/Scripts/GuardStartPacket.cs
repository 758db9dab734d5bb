internal class GuardStartPacket : Packet {
   internal GuardStartPacket(int fieldType, int periodType, int page) { m_form.cnv("hours", fieldType); }

   internal override string GetAddUrl() {
      return "guard/start/";
   }

   internal override string GetModelName() {
      return "current_user;user";
   }
}
