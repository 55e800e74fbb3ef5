using UnityEngine;
using UnityEngine.UI;

public partial class TurnBehaviour : MonoBehaviour
{
    // Casillas de la pantalla de resultados
    public Image[] obtainedItemsFS;
    public Text[] obtainedItemsTextFS, obtainedExtraItems;
    public Sprite[] obtainedEspecialCurrencySprites, goldItems, expItems, ascendItems;
    public Sprite summonGem;

    // Moneda del evento especial ganada en la batalla
    public int obtainedSpecialEvents;

    bool defeat;
    bool levelCompleted;

    public void EndBattle(bool defeat)
    {
        this.defeat = defeat;
        ObtainedItemsLS();
        // Marked after the results, so the first victory on a level still gets its extra
        if (!defeat)
        {
            DataBase.levelsCompleted[DataBase.levelSelected] = true;
        }
    }

    void CheckLevelCompleted()
    {
        levelCompleted = DataBase.levelsCompleted[DataBase.levelSelected];
    }

    // Un nivel repetido no da extra
    void CheckLevelforReward(int num)
    {
        obtainedItemsFS[num].sprite = null;
        obtainedExtraItems[num].text = string.Empty;
    }
}
