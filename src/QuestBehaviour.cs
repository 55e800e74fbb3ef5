using UnityEngine;

public class QuestBehaviour : MonoBehaviour
{
    // Quest board; animatorTablon[1] shows a quest ready to claim
    public Animator animTablon;
    public RuntimeAnimatorController[] animatorTablon;
}
