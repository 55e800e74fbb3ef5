/*
 * Fills the result screen's item slots in order: the special currency count first, then every
 * nonzero trash, experience and ascend item, then one extra reward slot unless the battle was
 * lost.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class TurnBehaviour : MonoBehaviour
{
    #region ICONOS ES

    void ObtainedItemsLS()
    {
        // num is the next free slot; slot 0 always takes the special currency, so the item loops
        // start at 1.
        int num = 0;
        obtainedItemsFS[0].gameObject.SetActive(true);
        obtainedItemsTextFS[0].gameObject.SetActive(true);
        obtainedExtraItems[0].gameObject.SetActive(true);
        obtainedItemsFS[num].sprite = obtainedEspecialCurrencySprites[0];
        obtainedItemsTextFS[num].text = obtainedSpecialEvents.ToString();
        num++;

        // Zero counts are skipped, so slots pack without gaps: trash [0,3] and exp [2] put
        // goldItems[1] with "3" in slot 1 and expItems[0] with "2" in slot 2.
        for (int i = 0; i < DataBase.trashItems.Length; i++)
        {
            if (DataBase.trashItems[i] > 0)
            {
                obtainedItemsFS[num].sprite = goldItems[i];
                obtainedItemsTextFS[num].text = DataBase.trashItems[i].ToString();
                num++;
            }
        }

        for (int i = 0; i < DataBase.expItems.Length; i++)
        {
            if (DataBase.expItems[i] > 0)
            {
                obtainedItemsFS[num].sprite = expItems[i];
                obtainedItemsTextFS[num].text = DataBase.expItems[i].ToString();
                num++;
            }
        }
        for (int i = 0; i < DataBase.ascendItems.Length; i++)
        {
            if (DataBase.ascendItems[i] > 0)
            {
                obtainedItemsFS[num].sprite = ascendItems[i];
                obtainedItemsTextFS[num].text = DataBase.ascendItems[i].ToString();
                num++;
            }
        }
        // On defeat no extra slot is filled.
        if (!defeat)
        {
            ExtraItem(num);
        }
    }

    private void ExtraItem(int num)
    {
        // Runs first because it sets levelCompleted, read next.
        CheckLevelCompleted();
        if (!levelCompleted)
        {
            obtainedItemsFS[num].sprite = summonGem;
            obtainedExtraItems[num].text = "extra";
            // Each call adds 5 to currency[1].
            DataBase.currency[1] += 5;
        }
        else
        {
            CheckLevelforReward(num);
        }

    }
    #endregion
}
