using UnityEngine;
using UnityEngine.UI;

public class MenuAlliesManager : MonoBehaviour
{
    public Image[] imgInvt;
    // Indexed by hero id; index 0 is the empty slot
    public Sprite[] spritesAllies;

    public void ActuImgInvt()
    {
        for (int i = 0; i < imgInvt.Length; i++)
        {
            imgInvt[i].sprite = spritesAllies[DataBase.allySlotId[i]];
        }
    }
}
