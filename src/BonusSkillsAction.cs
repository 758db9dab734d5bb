/// <summary>
/// Replaces the player's bonus skills with a fresh StatCalculator, then has
/// PlayerData.ApplyUserData apply the table, the handler and the from_vars flag.
/// </summary>
internal class BonusSkillsAction : Action
{
    internal BonusSkillsAction(System.Collections.Generic.Dictionary<string, object> tbl, System.EventHandler evnt, bool from_vars)
    {
        PlayerData player = UnityEngine.GameObject.Find("world").GetComponent<World>().Player;
        player.m_BonusSkils = new StatCalculator();
        player.ApplyUserData(tbl, evnt, from_vars);
    }
}
