/*
 * Drives the daily chest and daily offer screen from static DataBase state. questInt[0] holds the
 * position in a seven-day chest cycle, questInt[99] the claim streak, dof the picked offer (1 to
 * 7, with 0 meaning none) and dco whether today's chest is already opened. Start keeps or picks
 * the offer and localises the texts, then either advances the cycle or shows the empty chest, and
 * finally skins the chest by tier. ButtonChest opens the reward panel for the current tier.
 * AcceptReward pays the reward, raises the streak, marks the chest opened and notifies the
 * inventory menu and the API manager. Days 1, 2, 4, 5 and 6 share the small tier, day 3 the middle
 * tier and day 7 the large one.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyChestManager : MonoBehaviour
{
    public Animator animChest, animVendor;
    public Animator[] animOffer;
    /// <summary>
    /// These arrays are indexed in step with others: animatorShop and animatorOffer by offer slot
    /// like animOffer, animatorChest by tier (0 small, 1 day 3, 2 day 7), and animatorVendor uses 1
    /// while the chest is unopened and 0 once it is.
    /// </summary>
    public RuntimeAnimatorController[] animatorChest, animatorOffer , animatorShop , animatorVendor;
    /// <summary>
    /// Holds one empty-chest marker per tier, with the same indices as animatorChest.
    /// </summary>
    public GameObject[] emptyChest;

    public GameObject objectMenuInventarioBehaviour;
    MenuInventario scriptMenuInventarioBehaviour;

    public GameObject objectAPIBehaviour;
    APIManager scriptAPIBehaviour;

    public Text textStreak;
    /// <summary>
    /// Both arrays need seven entries, one per offer slot. Start writes only slot dof - 1 of
    /// textExtra.
    /// </summary>
    public Text[] textProductos , textExtra;

    public GameObject objRewardChest;
    /// <summary>
    /// Holds reward images per tier, with the same indices as emptyChest.
    /// </summary>
    public GameObject[] imgRewardChest;

    // Start is called before the first frame update
    void Start()
    {
        // Carga de Scripts
        scriptMenuInventarioBehaviour = objectMenuInventarioBehaviour.gameObject.GetComponent<MenuInventario>();
        // Both components must be present on the assigned objects, because AcceptReward calls into
        // them.
        scriptAPIBehaviour = objectAPIBehaviour.gameObject.GetComponent<APIManager>();

        // Every slot first gets its plain shop controller, so that only the day's offer, set
        // below, stands out. animatorShop must be at least as long as animOffer.
        for (int i = 0; i < animOffer.Length; i++)
        {
            animOffer[i].runtimeAnimatorController = animatorShop[i];
        }

        switch (Application.systemLanguage)
        {
            //Spanish
            case SystemLanguage.Spanish:
                textProductos[0].text = "25 Gemas";
                textProductos[1].text = "70 Gemas";
                textProductos[2].text = "165 Gemas";
                textProductos[3].text = "420 Gemas";
                textProductos[4].text = "1180 Gemas";
                textProductos[5].text = "2500 Gemas";
                textProductos[6].text = "50000 Oro";
                    break;
            default:
                textProductos[0].text = "25 Gems";
                textProductos[1].text = "70 Gems";
                textProductos[2].text = "165 Gems";
                textProductos[3].text = "420 Gems";
                textProductos[4].text = "1180 Gems";
                textProductos[5].text = "2500 Gems";
                textProductos[6].text = "50000 Gold";
                break;
        }

        // The offer stays picked for the whole day, so a nonzero dof with the day one past the
        // streak means the screen already opened today unclaimed: the day is not moved again.
        bool dayAlreadyAdvanced = DataBase.dof != 0 && DataBase.questInt[0] == DataBase.questInt[99] + 1;

                // Escoje Aleotiorio de la ofertar del dia
                if (DataBase.dof == 0)
                {
                    // The integer overload of Random.Range excludes its upper bound, so dof falls
                    // between 1 and 7, matching the seven slots.
                    DataBase.dof = Random.Range(1, 8);

                }

        // Muestra y texto de la oferta del dia
        if (DataBase.dof != 0)
        {
            // dof is 1-based, so dof 3 recolours animOffer[2] and writes textExtra[2].
            animOffer[DataBase.dof - 1].runtimeAnimatorController = animatorOffer[DataBase.dof - 1];
            // Both language branches write the same bonus strings. Only the product names above
            // differ by language.
            switch (Application.systemLanguage)
            {
                //Spanish
                case SystemLanguage.Spanish:
                    switch (DataBase.dof)
                    {
                        case 1:
                            textExtra[0].text = "+5 Extra";
                            break;
                        case 2:
                            textExtra[1].text = "+15 Extra";
                            break;
                        case 3:
                            textExtra[2].text = "+35 Extra";
                            break;
                        case 4:
                            textExtra[3].text = "+85 Extra";
                            break;
                        case 5:
                            textExtra[4].text = "+235 Extra";
                            break;
                        case 6:
                            textExtra[5].text = "+500 Extra";
                            break;
                        case 7:
                            textExtra[6].text = "+10000 Extra";
                            break;
                    }
                    break;
                default:
                    switch (DataBase.dof)
                    {
                        case 1:
                            textExtra[0].text = "+5 Extra";
                            break;
                        case 2:
                            textExtra[1].text = "+15 Extra";
                            break;
                        case 3:
                            textExtra[2].text = "+35 Extra";
                            break;
                        case 4:
                            textExtra[3].text = "+85 Extra";
                            break;
                        case 5:
                            textExtra[4].text = "+235 Extra";
                            break;
                        case 6:
                            textExtra[5].text = "+500 Extra";
                            break;
                        case 7:
                            textExtra[6].text = "+10000 Extra";
                            break;
                    }
                    break;
            }
        }

        switch (Application.systemLanguage)
        {
            //Spanish
            case SystemLanguage.Spanish:
                textStreak.text = "Racha: x" + DataBase.questInt[99];
                break;
            default:
                textStreak.text = "Streak: x" + DataBase.questInt[99];
                break;
        }

        // Cinematica del Cofre Diario
        if (DataBase.dco == false)
        {
            // Presentacion del Vendedor
            animVendor.runtimeAnimatorController = animatorVendor[1];

            // Clave del Cliclo y Streak
            if (!dayAlreadyAdvanced && (DataBase.questInt[0] == 7 || DataBase.questInt[0] != DataBase.questInt[99]))
            {
                DataBase.questInt[0] = 0;
                DataBase.questInt[99] = 0;
                switch (Application.systemLanguage)
                {
                    //Spanish
                    case SystemLanguage.Spanish:
                        textStreak.text = "Racha: x" + DataBase.questInt[99];
                        break;
                    default:
                        textStreak.text = "Streak: x" + DataBase.questInt[99];
                        break;
                }
            }

            // Advances the day only while the chest is unopened, and once a day, so reopening the
            // screen after claiming or again unclaimed the same day does not move the cycle.
            // Example: day 3 claimed, streak 3; the next day gives 4.
            if (!dayAlreadyAdvanced)
            {
                // The tier checks below, in ButtonChest and in AcceptReward, all read this new
                // day.
                DataBase.questInt[0]++;
            }

            // Muestra de Mensajes de Cofre Vacios
            emptyChest[0].SetActive(false);
            emptyChest[1].SetActive(false);
            emptyChest[2].SetActive(false);
        }
        // Presencia del Vendedor
        else
        {
            // The chest is already opened, so the day stays where it is and only the marker of the
            // current tier is turned on.
            animVendor.runtimeAnimatorController = animatorVendor[0];

            if (DataBase.questInt[0] == 1 || DataBase.questInt[0] == 2 || DataBase.questInt[0] == 4 || DataBase.questInt[0] == 5 || DataBase.questInt[0] == 6)
            {
                emptyChest[0].SetActive(true);
            }
            if (DataBase.questInt[0] == 3)
            {
                emptyChest[1].SetActive(true);
            }
            if (DataBase.questInt[0] == 7)
            {
                emptyChest[2].SetActive(true);
            }
        }
        // Runs after both branches. A questInt[0] outside 1 to 7, such as 0, matches no tier and
        // leaves the chest controller unchanged.
        if (DataBase.questInt[0] == 1 || DataBase.questInt[0] == 2 || DataBase.questInt[0] == 4 || DataBase.questInt[0] == 5 || DataBase.questInt[0] == 6)
        {
            animChest.runtimeAnimatorController = animatorChest[0];
        }
        if (DataBase.questInt[0] == 3)
        {
            animChest.runtimeAnimatorController = animatorChest[1];
        }
        if (DataBase.questInt[0] == 7)
        {
            animChest.runtimeAnimatorController = animatorChest[2];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ButtonChest()
    {
        // Does nothing once today's chest is opened. Otherwise it shows the panel with exactly one
        // image, the one for the current tier.
        if (DataBase.dco == false)
        {
            objRewardChest.SetActive(true);
            if (DataBase.questInt[0] == 1 || DataBase.questInt[0] == 2 || DataBase.questInt[0] == 4 || DataBase.questInt[0] == 5 || DataBase.questInt[0] == 6)
            {
                imgRewardChest[0].SetActive(true);
                imgRewardChest[1].SetActive(false);
                imgRewardChest[2].SetActive(false);
            }
            if (DataBase.questInt[0] == 3)
            {
                imgRewardChest[0].SetActive(false);
                imgRewardChest[1].SetActive(true);
                imgRewardChest[2].SetActive(false);
            }
            if (DataBase.questInt[0] == 7)
            {
                imgRewardChest[0].SetActive(false);
                imgRewardChest[1].SetActive(false);
                imgRewardChest[2].SetActive(true);
            }
        }
    }

    public void AcceptReward()
    {
        objRewardChest.SetActive(false);
        // Pays 250 and 2 on small days, 500 and 3 on day 3, and 1000 and 5 on day 7 into
        // currency[0] and currency[1]. Any other day adds nothing but still raises the streak.
        if (DataBase.questInt[0] == 1 || DataBase.questInt[0] == 2 || DataBase.questInt[0] == 4 || DataBase.questInt[0] == 5 || DataBase.questInt[0] == 6)
        {
            DataBase.currency[0] += 250;
            DataBase.currency[1] += 2;
        }
        if (DataBase.questInt[0] == 3)
        {
            DataBase.currency[0] += 500;
            DataBase.currency[1] += 3;
        }
        if (DataBase.questInt[0] == 7)
        {
            DataBase.currency[0] += 1000;
            DataBase.currency[1] += 5;

        }

        // On the normal path Start leaves the day one ahead of the streak, so this brings the two
        // level. For example, day 4 with streak 3 becomes 4 and 4, which lets the next Start
        // continue the cycle rather than reset it.
        DataBase.questInt[99]++;
        switch (Application.systemLanguage)
        {
            //Spanish
            case SystemLanguage.Spanish:
                textStreak.text = "Racha: x" + DataBase.questInt[99];
                break;
            default:
                textStreak.text = "Streak: x" + DataBase.questInt[99];
                break;
        }


        // Cambiando el Cofre por vacio
        if (DataBase.questInt[0] == 1 || DataBase.questInt[0] == 2 || DataBase.questInt[0] == 4 || DataBase.questInt[0] == 5 || DataBase.questInt[0] == 6)
        {
            emptyChest[0].SetActive(true);
        }
        if (DataBase.questInt[0] == 3)
        {
            emptyChest[1].SetActive(true);

        }
        if (DataBase.questInt[0] == 7)
        {
            emptyChest[2].SetActive(true);
        }


        // With dco set, a later Start takes the opened branch, which neither resets nor advances
        // the cycle.
        DataBase.dco = true;
        // Both calls come after every DataBase change in this method, so whatever they read
        // already includes the reward, the streak and dco.
        scriptMenuInventarioBehaviour.ActuTextCurrencyLobby();
        animVendor.runtimeAnimatorController = animatorVendor[0];
        scriptAPIBehaviour.ForcePostOnLobby();
    }
}
