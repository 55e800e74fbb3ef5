/*
 * Runs the ally summoning screen. It spends currency at index 1 to roll an ally from the selected
 * banner's odds and shows the result in one of five slots. It then records the ally in the saved
 * roster, or turns a duplicate into class orbs. ButtonInvocation does one pull into a given slot,
 * and ButtonInvocationx5 chains five pulls into slots 0 to 4 and then advances quest counters.
 * ButtonAnimInvocation and the ActiveAllies coroutine reveal the prepared slots, and
 * ButtonCloseImgInvocation puts the screen back to its starting state. Calls share state through
 * fields: bannerActive picks the odds table, numTemp tells the reveal how many slots to show, and
 * persistent data lives in the static DataBase arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
public class InvocationManager : MonoBehaviour
{
    /// <summary>
    /// The per-slot arrays (animAllyInvoke, auras, animatorAura, starImages, orbImages, orbTexts,
    /// newTexts) are indexed by result slot 0 to 4. animAllies and the imgBanner arrays are indexed
    /// by ally id, so they need an entry at every id the code can produce.
    /// </summary>
    public RuntimeAnimatorController[] animAllies;
    public Animator[] animAllyInvoke;
    public GameObject menuAllyScript;
    MenuAlliesManager menuAlli;
    public GameObject menuKepperScript;
    MenuKepperManager menuKepper;

    /// <summary>
    /// Ally id picked by the latest pull, either by the banner draw or by the tutorial's fixed
    /// mapping. It is read later in the same call.
    /// </summary>
    int idInvocation;
    /// <summary>
    /// Roll from 0 to 100 that picks the rarity band before an id is drawn inside that band.
    /// </summary>
    float typeOfInvocation;
    /// <summary>
    /// Set true by the ownership scan when the drawn id is already in allySlotId. It is reset to
    /// false at the end of every pull, so each pull starts from false.
    /// </summary>
    bool acquiredAlly;

    public GameObject m_InvokeScene;
    public GameObject[] alliesObj;

    public GameObject menuInventarioScript;
    MenuInventario menuInventario;

    public GameObject[] shineAnim;
    public GameObject[] buttonsObj;

    /// <summary>
    /// Slot index of the most recent pull, or -1 after a tutorial pull. ActiveAllies reads it to
    /// decide which slots to reveal, and after a five-pull it holds 4.
    /// </summary>
    int numTemp;

    public GameObject[] auras;
    public Image[] starImages;
    public Sprite[] starSprites;
    public Image[] orbImages;
    public Sprite[] orbSprites;
    public Text[] orbTexts;
    public Text[] newTexts;
    public Sprite transparente;
    public RuntimeAnimatorController[] animAura;
    public Animator[] animatorAura;

    public Image bannerImg;
    public Sprite[] bannerSprites;
    /// <summary>
    /// Selects both the banner sprite and the odds table in ButtonInvocation. A value outside 0 to
    /// 5 matches no case there, so idInvocation keeps the previous pull's id.
    /// </summary>
    public int bannerActive;

    AudioSource sfxInvocation;

    public GameObject questBehaviourScript;
    QuestBehaviour questBehaviour;
    public GameObject APIBehaviourScript;
    APIManager APIBehaviour;

    public GameObject imgLocked;

    public GameObject m_InfoBanners;
    public GameObject infoBanner1, infoBanner2, infoBanner3, infoBanner4, infoBanner5, infoBanner6;
    public Image[] imgBanner1, imgBanner2, imgBanner3, imgBanner4, imgBanner5, imgBanner6;

    public GameObject textPreciox25, textPreciox20;

    public GameObject imgOferta;
    // Start is called before the first frame update
    void Start()
    {
        // The screen opens on banner 5. The sprite is set here because SelectBanner is the only
        // other place that updates bannerImg.
        bannerActive = 5;
        bannerImg.sprite = bannerSprites[bannerActive];

        // Components are looked up once and cached. Every later method assumes each referenced
        // object carries the expected component.
        menuInventario = menuInventarioScript.gameObject.GetComponent<MenuInventario>();
        menuAlli = menuAllyScript.gameObject.GetComponent<MenuAlliesManager>();
        menuKepper = menuKepperScript.gameObject.GetComponent<MenuKepperManager>();
        questBehaviour = questBehaviourScript.gameObject.GetComponent<QuestBehaviour>();
        APIBehaviour = APIBehaviourScript.gameObject.GetComponent<APIManager>();
        // The summon sound comes from an AudioSource on this same GameObject, not from a
        // referenced object.
        sfxInvocation = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ButtonInvocation(int num) {
        // With less than 5 of currency 1 the call does nothing at all: no deduction, no draw and
        // no UI change.
        if (DataBase.currency[1] >= 5)
        {
            // Stores the slot for ActiveAllies. A single pull into slot 0 later reveals only slot
            // 0.
            numTemp = num;
            DataBase.currency[1] -= 5;
            // Unity's float Random.Range is inclusive of both ends, so every first band starts with
            // ">= 0f" to take a roll of exactly 0.
            typeOfInvocation = Random.Range(0f, 100f);
            // Integer Random.Range excludes its upper bound, so Random.Range(13, 17) yields 13 to
            // 16. Example: on banner 0 a roll of 20.5 lands in the 8 to 33 band, and the inner
            // Random.Range(0, 2) gives 0 or 1 with equal chance, picking an id from 9 to 12 or
            // from 38 to 41.
            switch (bannerActive) {
                case 0:
                    // Banner 0 odds are about 8% legend, 25% epic and 67% rare. The rare band
                    // first picks one of four groups equally, so each id in the four-id groups 25
                    // to 28 and 34 to 37 has a 1 in 16 share of rare pulls, against 1 in 32 for
                    // each id in 1 to 8 and 17 to 24.
                    if (typeOfInvocation >= 0f && typeOfInvocation <= 8f)//legend
                    {
                        idInvocation = Random.Range(13, 17);
                    }
                    // Each band takes values above its lower bound and up to its upper bound, so a
                    // roll of exactly 8 falls in the first band. The bands do not overlap, so
                    // exactly one of these separate ifs assigns an id.
                    if (typeOfInvocation > 8f && typeOfInvocation <= 33f)//epic
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(9, 13);
                                break;
                            case 1:
                                idInvocation = Random.Range(38, 42);
                                break;
                        }
                    }
                    if (typeOfInvocation > 33f && typeOfInvocation <= 100f)//rare
                    {
                        switch (Random.Range(0, 4))
                        {
                            case 0:
                                idInvocation = Random.Range(1, 9);
                                break;
                            case 1:
                                idInvocation = Random.Range(17, 25);
                                break;
                            case 2:
                                idInvocation = Random.Range(25, 29);
                                break;
                            case 3:
                                idInvocation = Random.Range(34, 38);
                                break;
                        }
                    }
                    break;
                case 1:
                    // Banner 1 puts a 1% band for the single id 33 ahead of a 4% legend band of 29
                    // to 32. That leaves 25% epic and 70% rare, using the same epic and rare pools
                    // as banner 0.
                    if (typeOfInvocation >= 0f && typeOfInvocation <= 1f)//mitica
                    {
                        idInvocation = 33;
                    }
                    if (typeOfInvocation > 1f && typeOfInvocation <= 5f)//legend
                    {
                        idInvocation = Random.Range(29, 33);
                    }
                    if (typeOfInvocation > 5f && typeOfInvocation <= 30f)//epic
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(9, 13);
                                break;
                            case 1:
                                idInvocation = Random.Range(38, 42);
                                break;
                        }
                    }
                    if (typeOfInvocation > 30f && typeOfInvocation <= 100f)//rare
                    {
                        switch (Random.Range(0, 4))
                        {
                            case 0:
                                idInvocation = Random.Range(1, 9);
                                break;
                            case 1:
                                idInvocation = Random.Range(17, 25);
                                break;
                            case 2:
                                idInvocation = Random.Range(25, 29);
                                break;
                            case 3:
                                idInvocation = Random.Range(34, 38);
                                break;
                        }
                    }
                    break;
                case 2:
                    // Banner 2 uses its own legend ids 50 to 53 and one epic range of 42 to 49,
                    // with no inner split. Its rare pool matches banner 0.
                    if (typeOfInvocation >= 0f && typeOfInvocation <= 8f)//legend
                    {
                        idInvocation = Random.Range(50, 54);
                    }
                    if (typeOfInvocation > 8f && typeOfInvocation <= 33f)//epic
                    {
                        idInvocation = Random.Range(42, 50);
                    }
                    if (typeOfInvocation > 33f && typeOfInvocation <= 100f)//rare
                    {
                        switch (Random.Range(0, 4))
                        {
                            case 0:
                                idInvocation = Random.Range(1, 9);
                                break;
                            case 1:
                                idInvocation = Random.Range(17, 25);
                                break;
                            case 2:
                                idInvocation = Random.Range(25, 29);
                                break;
                            case 3:
                                idInvocation = Random.Range(34, 38);
                                break;
                        }
                    }
                    break;
                case 3:
                    // Banner 3 gives 4% to the single id 59, 8% to 54 to 57 and 25% to an epic
                    // split between 38 to 41 and 46 to 49. Its 63% rare band draws from only two
                    // groups, 17 to 24 and 34 to 37.
                    if (typeOfInvocation >= 0f && typeOfInvocation <= 4f)//dragon lord
                    {
                        idInvocation = 59;
                    }
                    if (typeOfInvocation > 4f && typeOfInvocation <= 12f)//archdruda
                    {
                        idInvocation = Random.Range(54, 58);
                    }
                    if (typeOfInvocation > 12f && typeOfInvocation <= 37f)//guerreros epicos
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(38, 42);
                                break;
                            case 1:
                                idInvocation = Random.Range(46, 50);
                                break;
                        }
                    }
                    if (typeOfInvocation > 37f && typeOfInvocation <= 100f)//rare
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(17, 25);
                                break;
                            case 1:
                                idInvocation = Random.Range(34, 38);
                                break;
                        }
                    }
                    break;
                case 4:
                    // Banner 4 has the same shape as banner 1, with 64 as the 1% id and 60 to 63
                    // as the legend range.
                    if (typeOfInvocation >= 0f && typeOfInvocation <= 1f)//mitica
                    {
                        idInvocation = 64;
                    }
                    if (typeOfInvocation > 1f && typeOfInvocation <= 5f)//legend
                    {
                        idInvocation = Random.Range(60, 64);
                    }
                    if (typeOfInvocation > 5f && typeOfInvocation <= 30f)//epic
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(9, 13);
                                break;
                            case 1:
                                idInvocation = Random.Range(38, 42);
                                break;
                        }
                    }
                    if (typeOfInvocation > 30f && typeOfInvocation <= 100f)//rare
                    {
                        switch (Random.Range(0, 4))
                        {
                            case 0:
                                idInvocation = Random.Range(1, 9);
                                break;
                            case 1:
                                idInvocation = Random.Range(17, 25);
                                break;
                            case 2:
                                idInvocation = Random.Range(25, 29);
                                break;
                            case 3:
                                idInvocation = Random.Range(34, 38);
                                break;
                        }
                    }
                    break;
                case 5:
                    // Banner 5 has the same shape as banner 3, with 69 as the 4% id and 65 to 68
                    // in the 8% band.
                    if (typeOfInvocation >= 0f && typeOfInvocation <= 4f)//dragon lord
                    {
                        idInvocation = 69;
                    }
                    if (typeOfInvocation > 4f && typeOfInvocation <= 12f)//archdruda
                    {
                        idInvocation = Random.Range(65, 69);
                    }
                    if (typeOfInvocation > 12f && typeOfInvocation <= 37f)//guerreros epicos
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(38, 42);
                                break;
                            case 1:
                                idInvocation = Random.Range(46, 50);
                                break;
                        }
                    }
                    if (typeOfInvocation > 37f && typeOfInvocation <= 100f)//rare
                    {
                        switch (Random.Range(0, 2))
                        {
                            case 0:
                                idInvocation = Random.Range(17, 25);
                                break;
                            case 1:
                                idInvocation = Random.Range(34, 38);
                                break;
                        }
                    }
                    break;
            }
            // The result screen opens right away, and the drawn ally's animator controller is
            // swapped into slot num. The highest id any banner can draw is 69, so animAllies needs
            // at least 70 entries.
            m_InvokeScene.SetActive(true);
            animAllyInvoke[num].runtimeAnimatorController = animAllies[idInvocation];

            // Assumes every id drawn above exists in allyRoster; FirstOrDefault returns null
            // otherwise and allyInRoster.Tier throws.
            Ally allyInRoster = InitManager.allyRoster.Where(p => p.Id == idInvocation).FirstOrDefault();
            // Tiers 1 and 2 hide the slot's aura, and tiers 3, 4 and 5 use animAura[0], [1] and
            // [2]. Any other tier matches no case and leaves the aura as it was.
            switch (allyInRoster.Tier)
            {
                case (1):
                    auras[num].SetActive(false);
                    break;
                case (2):
                    auras[num].SetActive(false);
                    break;
                case (3):
                    animatorAura[num].runtimeAnimatorController = animAura[0];
                    auras[num].SetActive(true);
                    break;
                case (4):
                    animatorAura[num].runtimeAnimatorController = animAura[1];
                    auras[num].SetActive(true);
                    break;
                case (5):
                    animatorAura[num].runtimeAnimatorController = animAura[2];
                    auras[num].SetActive(true);
                    break;
            }
            // The star sprite is indexed by the tier value itself, so a tier-5 ally needs
            // starSprites to reach index 5.
            starImages[num].sprite = starSprites[allyInRoster.Tier];

            // The scan covers the whole array without stopping early, and any match sets the flag.
            // Every id drawn above is at least 1, so empty slots holding 0 never match.
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                if (DataBase.allySlotId[i] == idInvocation)
                {
                    acquiredAlly = true;
                }
            }
            // Clears this slot's orb icon, orb count and New label before either branch refills
            // it. Without this, a slot reused from an earlier pull would keep its old labels.
            orbImages[num].sprite = transparente;
            orbTexts[num].text = string.Empty;
            newTexts[num].text = string.Empty;
            if (acquiredAlly)
            {
                // A duplicate earns orbs and is not stored a second time.
                GetOrbs(idInvocation, num);
            }
            if (acquiredAlly == false)
            {
                // Spanish devices get "Nuevo!", and English and every other language get "New!".
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.English:
                        newTexts[num].text = "New!";
                        break;
                    case SystemLanguage.Spanish:
                        newTexts[num].text = "Nuevo!";
                        break;
                    default:
                        newTexts[num].text = "New!";
                        break;
                }
                // Scans from index 0 and writes the id into the first slot holding 0. The loop
                // only ends when it finds such a slot.
                bool found = false;
                int j = 0;
                while (!found)
                {
                    if (DataBase.allySlotId[j] == 0)
                    {
                        DataBase.allySlotId[j] = idInvocation;
                        found = true;
                    }
                    j++;
                }
            }
            // Reset here so the next pull, including the next one in a five-pull, starts with the
            // flag false.
            acquiredAlly = false;
            // The menus and the lobby currency text are refreshed after every pull, so they
            // reflect the new roster entry or orbs and the spent currency.
            menuAlli.ActuImgInvt();
            menuKepper.ActuImgInvtKepper();
            menuInventario.ActuTextCurrencyLobby();
        }
    }

    public void ButtonInvocationx5()
    {
        // The full cost is checked once up front, and each ButtonInvocation then deducts 5.
        // Example: 27 goes to 22, 17, 12, 7 and then 2, so none of the five inner guards fails.
        if (DataBase.currency[1] >= 25)
        {
            // Slots are filled in order 0 to 4, which leaves numTemp at 4, so the reveal shows all
            // five slots.
            ButtonInvocation(0);
            ButtonInvocation(1);
            ButtonInvocation(2);
            ButtonInvocation(3);
            ButtonInvocation(4);
            menuAlli.ActuImgInvt();
            menuKepper.ActuImgInvtKepper();

            // A quest state of 1 is the only one that counts progress. Each five-pull adds 1; at
            // 10 the state becomes 2 and the quest board switches to animatorTablon[1]. Single
            // pulls never reach this code.
            if (DataBase.questCompleted[12] == 1)
            {
                DataBase.questInt[12]++;
                if (DataBase.questInt[12] >= 10)
                {
                    DataBase.questCompleted[12] = 2;
                    questBehaviour.animTablon.runtimeAnimatorController = questBehaviour.animatorTablon[1];
                }
            }
            // Quest 57 counts only while bannerActive is 3, and SelectBanner never leaves
            // bannerActive at 3. Five qualifying five-pulls complete it.
            if (DataBase.questCompleted[57] == 1 && bannerActive == 3)
            {
                DataBase.questInt[57]++;
                if (DataBase.questInt[57] >= 5)
                {
                    DataBase.questCompleted[57] = 2;
                    questBehaviour.animTablon.runtimeAnimatorController = questBehaviour.animatorTablon[1];
                }
            }
            // Quest 89 counts five-pulls on banner 5, the banner the screen opens on, and
            // completes after five of them.
            if (DataBase.questCompleted[89] == 1 && bannerActive == 5)
            {
                DataBase.questInt[89]++;
                if (DataBase.questInt[89] >= 5)
                {
                    DataBase.questCompleted[89] = 2;
                    questBehaviour.animTablon.runtimeAnimatorController = questBehaviour.animatorTablon[1];
                }
            }
        }
    }

    public void ButtonAnimInvocation() {
        // ForcePostOnLobby runs each time a reveal starts, before any sound or UI change.
        APIBehaviour.ForcePostOnLobby();
        if (!DataBase.muteSFX)
        {
            sfxInvocation.Play();
        }
        // Hides the summon button, starts both shine effects and hides all five slots, so the
        // reveal begins blank even if earlier results were still shown.
        buttonsObj[0].SetActive(false);
        shineAnim[0].SetActive(true);
        shineAnim[1].SetActive(true);
        alliesObj[0].SetActive(false);
        alliesObj[1].SetActive(false);
        alliesObj[2].SetActive(false);
        alliesObj[3].SetActive(false);
        alliesObj[4].SetActive(false);
        StartCoroutine(ActiveAllies());
    }
    /// <summary>
    /// After a 1.1-second wait it shows buttonsObj[1], stops the shine and reveals slots based on
    /// numTemp. A value of 0 shows slot 0 only, and any other value first shows all five.
    /// </summary>
    IEnumerator ActiveAllies() {
        yield return new WaitForSeconds(1.1f);
        buttonsObj[1].SetActive(true);
        shineAnim[0].SetActive(false);
        shineAnim[1].SetActive(false);
        if (numTemp == 0)
        {
            alliesObj[0].SetActive(true);
            alliesObj[1].SetActive(false);
            alliesObj[2].SetActive(false);
            alliesObj[3].SetActive(false);
            alliesObj[4].SetActive(false);
        }
        else
        {
            alliesObj[0].SetActive(true);
            alliesObj[1].SetActive(true);
            alliesObj[2].SetActive(true);
            alliesObj[3].SetActive(true);
            alliesObj[4].SetActive(true);
        }

        // Runs after the else branch, which already showed all five for -1. It hides slots 3 and 4
        // again, so a tutorial reveal ends with slots 0 to 2 visible.
        if (numTemp == -1)
        {
            alliesObj[0].SetActive(true);
            alliesObj[1].SetActive(true);
            alliesObj[2].SetActive(true);
            alliesObj[3].SetActive(false);
            alliesObj[4].SetActive(false);
        }
    }

    /// <summary>
    /// Undoes the reveal state: closes the result screen, brings back buttonsObj[0] and hides
    /// buttonsObj[1], the shine and all slots. The next ButtonAnimInvocation then starts from the
    /// same layout.
    /// </summary>
    public void ButtonCloseImgInvocation() {
        m_InvokeScene.SetActive(false);
        buttonsObj[0].SetActive(true);
        buttonsObj[1].SetActive(false);
        shineAnim[0].SetActive(false);
        shineAnim[1].SetActive(false);
        alliesObj[0].SetActive(false);
        alliesObj[1].SetActive(false);
        alliesObj[2].SetActive(false);
        alliesObj[3].SetActive(false);
        alliesObj[4].SetActive(false);
    }

    /// <summary>
    /// Adds 5 orbs at currency index Tier + 1 + offset, where the offset is 0 for STR, 5 for DEX,
    /// 10 for RNG and 15 for WIS. The icon uses orbSprites at Tier + offset. Example: a DEX tier-3
    /// ally adds 5 to currency[9] and shows orbSprites[8]. For tier 1 or higher the lowest index
    /// reached is 2, so currency 1, which pulls spend, is never touched.
    /// </summary>
    void GetOrbs(int idAlly, int idSlot)
    {
        int qtyOrbs = 5;
        // Looks the ally up in the roster again by id, the same way the caller does.
        Ally allyInRoster = InitManager.allyRoster.Where(p => p.Id == idAlly).FirstOrDefault();
        switch (allyInRoster.Class) {
            case ("STR"):
                DataBase.currency[allyInRoster.Tier + 1] += qtyOrbs;
                orbImages[idSlot].sprite = orbSprites[allyInRoster.Tier];
                break;
            case ("DEX"):
                DataBase.currency[allyInRoster.Tier + 1 + 5] += qtyOrbs;
                orbImages[idSlot].sprite = orbSprites[allyInRoster.Tier + 5];
                break;
            case ("RNG"):
                DataBase.currency[allyInRoster.Tier + 1 + 10] += qtyOrbs;
                orbImages[idSlot].sprite = orbSprites[allyInRoster.Tier + 10];
                break;
            case ("WIS"):
                DataBase.currency[allyInRoster.Tier + 1 + 15] += qtyOrbs;
                orbImages[idSlot].sprite = orbSprites[allyInRoster.Tier + 15];
                break;
        }
        // The count is written even when Class matches none of the four cases. In that case no
        // currency changes and the icon stays transparent from the caller's reset.
        orbTexts[idSlot].text = qtyOrbs.ToString();
    }

    /// <summary>
    /// Steps bannerActive and skips 0 and 3: moving right cycles 1, 2, 4, 5, 1 and moving left
    /// cycles 5, 4, 2, 1, 5. Example: right from 2 gives 3, which becomes 4; left from 1 gives 0,
    /// then -1, which wraps to 5.
    /// </summary>
    public void SelectBanner(bool right) {
        if (right)
        {
            bannerActive++;
            if (bannerActive == 0)//hide classigwizard
            {
                bannerActive++;
            }
            if (bannerActive == 3)//hide blazepriestess
            {
                bannerActive++;
            }
            // The wrap check runs after the skip checks, so right from 5 gives 6, which goes
            // straight to 1 and never lands on 0.
            if (bannerActive > 5)
            {
                bannerActive = 1;
            }
        }
        else {
            bannerActive--;
            if (bannerActive == 0)//hide classigwizard
            {
                bannerActive--;
            }
            if (bannerActive == 3)//hide blazepriestess
            {
                bannerActive--;
            }
            if (bannerActive < 0)
            {
                bannerActive = 5;
            }
        }
        // The sprite is set after wrapping, so the index stays within 0 to 5 as long as
        // bannerActive started in that range.
        bannerImg.sprite = bannerSprites[bannerActive];
        // Banner 1 shows the lock overlay until questCompleted[17] equals 3. This only toggles the
        // overlay; ButtonInvocation never reads questCompleted[17].
        if (bannerActive == 1)
        {
            if (DataBase.questCompleted[17] != 3)
            {
                imgLocked.SetActive(true);
            }
            else {
                imgLocked.SetActive(false);
            }
        }
        else {
            imgLocked.SetActive(false);
        }
    }

    /// <summary>
    /// A free pull with fixed ids 2, 3 and 4 for num 0, 1 and 2; any other num keeps the previous
    /// idInvocation. Setting numTemp to -1 makes the reveal show slots 0 to 2. It always writes the
    /// New label, hides the aura and grants no orbs; owning the ally already only skips storing it.
    /// </summary>
    public void ButtonInvocationTutorial(int num) {
        numTemp = -1;
        if (num == 0)//Light Cleric
        {
            idInvocation = 2;
        }
        if (num == 1)//Dark Wizard
        {
            idInvocation = 3;
        }
        if (num == 2)//Alberich
        {
            idInvocation = 4;
        }
        m_InvokeScene.SetActive(true);
        animAllyInvoke[num].runtimeAnimatorController = animAllies[idInvocation];
        auras[num].SetActive(false);
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                newTexts[num].text = "New!";
                break;
            case SystemLanguage.Spanish:
                newTexts[num].text = "Nuevo!";
                break;
            default:
                newTexts[num].text = "New!";
                break;
        }
        // The same ownership scan and first-free-slot insertion as ButtonInvocation.
        for (int i = 0; i < DataBase.allySlotId.Length; i++)
        {
            if (DataBase.allySlotId[i] == idInvocation)
            {
                acquiredAlly = true;
            }
        }
        if (acquiredAlly == false)
        {
            bool found = false;
            int j = 0;
            while (!found)
            {
                if (DataBase.allySlotId[j] == 0)
                {
                    DataBase.allySlotId[j] = idInvocation;
                    found = true;
                }
                j++;
            }
        }
        acquiredAlly = false;
        menuAlli.ActuImgInvt();
        menuKepper.ActuImgInvtKepper();
        menuInventario.ActuTextCurrencyLobby();
    }

    /// <summary>
    /// Hides all six panels so that only the active banner's panel shows. It then sets each owned
    /// ally in that banner's pool to opaque white, using imgBanner arrays indexed by ally id. It
    /// only brightens images and never dims any.
    /// </summary>
    public void OpenInfoBanners() {

        infoBanner1.SetActive(false);
        infoBanner2.SetActive(false);
        infoBanner3.SetActive(false);
        infoBanner4.SetActive(false);
        infoBanner5.SetActive(false);
        infoBanner6.SetActive(false);

        m_InfoBanners.SetActive(true);
        if (bannerActive == 0)
        {
            infoBanner1.SetActive(true);//Grifo
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                // && binds tighter than ||, so this accepts ids 1 to 28 or 34 to 41. Example:
                // owned id 20 turns imgBanner1[20] opaque.
                if (DataBase.allySlotId[i] > 0 && DataBase.allySlotId[i] < 29 || DataBase.allySlotId[i] > 33 && DataBase.allySlotId[i] < 42)
                {
                   if (DataBase.allySlotId[i] != 0) {
                        imgBanner1[DataBase.allySlotId[i]].color = new Color (1, 1, 1, 1);
                    }
                }
            }
        }
        if (bannerActive == 1)
        {
            infoBanner2.SetActive(true);//Tigress
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                // Accepts ids 1 to 12 or 17 to 41.
                if (DataBase.allySlotId[i] > 0 && DataBase.allySlotId[i] < 13 || DataBase.allySlotId[i] > 16 && DataBase.allySlotId[i] < 42)
                {
                    if (DataBase.allySlotId[i] != 0)
                    {
                        imgBanner2[DataBase.allySlotId[i]].color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
        if (bannerActive == 2)
        {
            infoBanner3.SetActive(true);
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                // Accepts ids 1 to 8, 17 to 28, 34 to 37 and 42 to 53. Example: owned id 45 falls
                // in the last range and turns imgBanner3[45] opaque.
                if (DataBase.allySlotId[i] > 0 && DataBase.allySlotId[i] < 9 ||
                    (DataBase.allySlotId[i] > 16 && DataBase.allySlotId[i] < 29) ||
                    (DataBase.allySlotId[i] > 33 && DataBase.allySlotId[i] < 38) ||
                    (DataBase.allySlotId[i] > 41 && DataBase.allySlotId[i] < 54))
                {
                    if (DataBase.allySlotId[i] != 0)
                    {
                        imgBanner3[DataBase.allySlotId[i]].color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
        if (bannerActive == 3)
        {
            infoBanner4.SetActive(true);
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                // Accepts ids 17 to 24, 34 to 41, 46 to 49, 54 to 57 and the single id 59.
                if (DataBase.allySlotId[i] > 16 && DataBase.allySlotId[i] < 25 ||
                    (DataBase.allySlotId[i] > 33 && DataBase.allySlotId[i] < 42) ||
                    (DataBase.allySlotId[i] > 45 && DataBase.allySlotId[i] < 50) ||
                    (DataBase.allySlotId[i] > 53 && DataBase.allySlotId[i] < 58) ||
                    (DataBase.allySlotId[i] > 58 && DataBase.allySlotId[i] < 60))
                {
                    if (DataBase.allySlotId[i] != 0)
                    {
                        imgBanner4[DataBase.allySlotId[i]].color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
        if (bannerActive == 4)
        {
            infoBanner5.SetActive(true);
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                // Accepts ids 1 to 12, 17 to 28, 34 to 41 and 60 to 64.
                if (DataBase.allySlotId[i] > 0 && DataBase.allySlotId[i] < 13 ||
                    (DataBase.allySlotId[i] > 16 && DataBase.allySlotId[i] < 29) ||
                    (DataBase.allySlotId[i] > 33 && DataBase.allySlotId[i] < 42) ||
                    (DataBase.allySlotId[i] > 59 && DataBase.allySlotId[i] < 65))
                {
                    if (DataBase.allySlotId[i] != 0)
                    {
                        imgBanner5[DataBase.allySlotId[i]].color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
        if (bannerActive == 5)
        {
            infoBanner6.SetActive(true);
            for (int i = 0; i < DataBase.allySlotId.Length; i++)
            {
                // Accepts ids 17 to 24, 34 to 41, 46 to 49 and any id above 64. The last range has
                // no upper bound, so imgBanner6 needs an entry for the largest id stored in
                // allySlotId.
                if (DataBase.allySlotId[i] > 16 && DataBase.allySlotId[i] < 25 ||
                    (DataBase.allySlotId[i] > 33 && DataBase.allySlotId[i] < 42) ||
                    (DataBase.allySlotId[i] > 45 && DataBase.allySlotId[i] < 50) ||
                    (DataBase.allySlotId[i] > 64))
                {
                    if (DataBase.allySlotId[i] != 0)
                    {
                        imgBanner6[DataBase.allySlotId[i]].color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides only the container. The panels inside keep their state until OpenInfoBanners resets
    /// them on the next open.
    /// </summary>
    public void CloseInfoBanners() {
        m_InfoBanners.SetActive(false);
    }
}
