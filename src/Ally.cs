/// <summary>
/// A hero of the roster: class STR, DEX, RNG or WIS, tier 1-5 and the level of its three spells.
/// </summary>
public class Ally
{
    public int Id;
    public string Class;
    public int Tier;
    public int LevelSpell1 = 1;
    public int LevelSpell2 = 1;
    public int LevelSpell3 = 1;
}
