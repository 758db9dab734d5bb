/// <summary>
/// Holds five text fields and joins them in declared order with " || " separators; null fields join
/// as empty text.
/// </summary>
class QuestOptionRow
{
    public string header;

    public string param_1;

    public string param_2;

    public string cost_1;

    public string cost_2;

    public QuestOptionRow()
    {
    }

    public override string ToString()
    {
        return this.header + " || " + this.param_1 + " || " + this.param_2 + " || " + this.cost_1 + " || " + this.cost_2;
    }
}
