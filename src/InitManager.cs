/*
 * Rebuilds the static hero roster on each Awake from the Allies text resource, one "Id,Class,Tier"
 * line each; any line that does not split into exactly three values, such as a trailing empty one,
 * is skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class InitManager : MonoBehaviour
{
    public static List<Ally> allyRoster;

    void Awake()
    {
        // Carga de Aliados: Resources/Allies, "Id,Class,Tier" a line
        allyRoster = new List<Ally>();
        TextAsset allies = Resources.Load<TextAsset>("Allies");
        foreach (string line in allies.text.Split('\n'))
        {
            string[] values = line.Trim().Split(',');
            if (values.Length == 3)
            {
                allyRoster.Add(new Ally { Id = int.Parse(values[0]), Class = values[1], Tier = int.Parse(values[2]) });
            }
        }
    }
}
