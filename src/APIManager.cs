/*
 * Serializes the saved game's currency, quest arrays, hero slots, offer of the day and chest flag
 * into one JSON object and posts it to url, blocking until the server answers.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

public class APIManager : MonoBehaviour
{
    public string url;

    static readonly HttpClient client = new HttpClient();

    // Envia el estado de DataBase al lobby y espera la respuesta
    public void ForcePostOnLobby()
    {
        string json = JsonConvert.SerializeObject(new
        {
            currency = DataBase.currency,
            questInt = DataBase.questInt,
            questCompleted = DataBase.questCompleted,
            allySlotId = DataBase.allySlotId,
            dof = DataBase.dof,
            dco = DataBase.dco
        });
        // A failed request surfaces here as an AggregateException thrown by Wait.
        client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Wait();
    }
}
