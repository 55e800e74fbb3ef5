using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuKepperManager : MonoBehaviour
{
    public GameObject menuInventarioScript;
    MenuInventario menuInventario;

    AudioSource sfxKeeper;
    public AudioClip[] audioClipKeeper;

    // Grid del Keeper: copia de DataBase.allySlotId y el slot seleccionado
    public Image[] imgInvtKepper;
    public Sprite[] spritesAllies;
    int[] allySlotIdTemp;
    int allyIdTemp;

    // Orbes del aliado seleccionado: currencyId es su slot en DataBase.currency
    int currencyId;
    public Text textOrbes;

    // Iconos de nivel de los tres hechizos, indexados por nivel
    public Image[] imgLevelSpells;
    public Sprite[] levelSpellsSprites;

    // Niveles antes de la subida y lo gastado, para aceptar o devolver
    int initLevelSpell1, initLevelSpell2, initLevelSpell3;
    int orbsSpent, goldSpent;
    public GameObject currencySpentObj;
    public GameObject buttonAcceptLevelUpSpell, buttonDeclineLevelUpSpell;
    bool acceptLevelUp;

    void Start()
    {
        menuInventario = menuInventarioScript.gameObject.GetComponent<MenuInventario>();
        sfxKeeper = GetComponent<AudioSource>();
        ActuImgInvtKepper();
    }

    public void ActuImgInvtKepper()
    {
        allySlotIdTemp = DataBase.allySlotId.ToArray();
        for (int i = 0; i < imgInvtKepper.Length; i++)
        {
            imgInvtKepper[i].sprite = spritesAllies[allySlotIdTemp[i]];
        }
    }

    public void ButtonSelectAlly(int slot)
    {
        // Un slot vacio no selecciona nada
        if (allySlotIdTemp[slot] == 0)
        {
            return;
        }
        allyIdTemp = slot;
        Ally allyInRoster = AllySelected();
        // The same orb slot GetOrbs credits: tier + 1 plus 0, 5, 10 or 15 by class
        currencyId = allyInRoster.Tier + 1 + 5 * System.Array.IndexOf(new[] { "STR", "DEX", "RNG", "WIS" }, allyInRoster.Class);
        initLevelSpell1 = allyInRoster.LevelSpell1;
        initLevelSpell2 = allyInRoster.LevelSpell2;
        initLevelSpell3 = allyInRoster.LevelSpell3;
        textOrbes.text = DataBase.currency[currencyId].ToString();
        ActuLvlSpells();
    }

    public void ButtonLevelUpSpell(int spell)
    {
        Ally allyInRoster = AllySelected();
        int level = spell == 1 ? allyInRoster.LevelSpell1 : spell == 2 ? allyInRoster.LevelSpell2 : allyInRoster.LevelSpell3;
        // Cuesta 5 orbes y 500 de oro; el ultimo icono es el nivel maximo
        if (DataBase.currency[currencyId] >= 5 && DataBase.currency[0] >= 500 && level < levelSpellsSprites.Length - 1)
        {
            DataBase.currency[currencyId] -= 5;
            DataBase.currency[0] -= 500;
            orbsSpent += 5;
            goldSpent += 500;
            switch (spell)
            {
                case 1:
                    allyInRoster.LevelSpell1++;
                    break;
                case 2:
                    allyInRoster.LevelSpell2++;
                    break;
                case 3:
                    allyInRoster.LevelSpell3++;
                    break;
            }
            currencySpentObj.SetActive(true);
            buttonAcceptLevelUpSpell.SetActive(true);
            buttonDeclineLevelUpSpell.SetActive(true);
            textOrbes.text = DataBase.currency[currencyId].ToString();
            ActuLvlSpells();
        }
    }

    void ActuLvlSpells()
    {
        Ally allyInRoster = AllySelected();
        imgLevelSpells[0].sprite = levelSpellsSprites[allyInRoster.LevelSpell1];
        imgLevelSpells[1].sprite = levelSpellsSprites[allyInRoster.LevelSpell2];
        imgLevelSpells[2].sprite = levelSpellsSprites[allyInRoster.LevelSpell3];
    }

    Ally AllySelected()
    {
        return InitManager.allyRoster.Where(p => p.Id == allySlotIdTemp[allyIdTemp]).FirstOrDefault();
    }
}
