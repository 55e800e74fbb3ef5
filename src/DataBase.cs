/// <summary>
/// The saved game, shared by every screen.
/// </summary>
public static class DataBase
{
    // 0 oro, 1 gemas, 2-21 orbes: tier + 1 + 0/5/10/15 for STR/DEX/RNG/WIS
    public static int[] currency = new int[22];
    public static int[] questInt = new int[100];
    public static int[] questCompleted = new int[100];
    // One slot a hero, 0 empty
    public static int[] allySlotId = new int[69];
    // Offer of the day (1-7, 0 none yet) and daily chest claimed
    public static int dof;
    public static bool dco;
    public static bool muteSFX;

    public static int[] trashItems = new int[15];
    public static int[] expItems = new int[21];
    public static int[] ascendItems = new int[21];

    public static int levelSelected;
    public static bool[] levelsCompleted = new bool[100];
}
