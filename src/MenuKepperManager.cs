/*
 * Confirms or reverts a pending spell level-up for the ally chosen in the menu. Both handlers find
 * that ally in InitManager.allyRoster by allySlotIdTemp[allyIdTemp], zero the orbsSpent and
 * goldSpent tallies, and hide the spent-currency panel and both buttons. Accepting keeps the spend
 * and makes the current spell levels the new baseline. Declining refunds the tallies and restores
 * the baseline levels.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public partial class MenuKepperManager : MonoBehaviour
{
    public void ButtonAcceptLevelUp()
    {
        if (!DataBase.muteSFX)
        {
            sfxKeeper.clip = audioClipKeeper[1];
            sfxKeeper.Play();
        }

        // Zeroing the tallies here means a later decline refunds only what was spent after this
        // accept.
        orbsSpent = 0;
        goldSpent = 0;

        currencySpentObj.SetActive(false);

        Ally allyInRoster = InitManager.allyRoster.Where(p => p.Id == allySlotIdTemp[allyIdTemp]).FirstOrDefault();
        // These become the levels a later decline restores, so accepted upgrades survive it.
        initLevelSpell1 = allyInRoster.LevelSpell1;
        initLevelSpell2 = allyInRoster.LevelSpell2;
        initLevelSpell3 = allyInRoster.LevelSpell3;
        ActuLvlSpells();

        menuInventario.ActuTextCurrencyLobby();

        acceptLevelUp = true;

        buttonAcceptLevelUpSpell.SetActive(false);
        buttonDeclineLevelUpSpell.SetActive(false);
    }

    public void ButtonDeclineLevelUp()
    {
        // Refunds must run before the tallies are zeroed below. Otherwise nothing would be
        // returned.
        DataBase.currency[currencyId] += orbsSpent;  //devolver orbes y oro (si lo habia consumido)
        DataBase.currency[0] += goldSpent;

        orbsSpent = 0;
        goldSpent = 0;

        currencySpentObj.SetActive(false);

        textOrbes.text = DataBase.currency[currencyId].ToString();

        Ally allyInRoster = InitManager.allyRoster.Where(p => p.Id == allySlotIdTemp[allyIdTemp]).FirstOrDefault();
        allyInRoster.LevelSpell1 = initLevelSpell1;
        allyInRoster.LevelSpell2 = initLevelSpell2;
        allyInRoster.LevelSpell3 = initLevelSpell3;

        // Sprites are indexed directly by spell level, so levelSpellsSprites needs an entry for
        // every reachable level.
        imgLevelSpells[0].sprite = levelSpellsSprites[allyInRoster.LevelSpell1];
        imgLevelSpells[1].sprite = levelSpellsSprites[allyInRoster.LevelSpell2];
        imgLevelSpells[2].sprite = levelSpellsSprites[allyInRoster.LevelSpell3];

        acceptLevelUp = false;

        buttonAcceptLevelUpSpell.SetActive(false);
        buttonDeclineLevelUpSpell.SetActive(false);
    }
}
