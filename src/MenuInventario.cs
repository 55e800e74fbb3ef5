using UnityEngine;
using UnityEngine.UI;

public class MenuInventario : MonoBehaviour
{
    public Text[] textCurrency;

    // Actualiza los textos de oro, gemas y orbes del lobby
    public void ActuTextCurrencyLobby()
    {
        for (int i = 0; i < textCurrency.Length; i++)
        {
            textCurrency[i].text = DataBase.currency[i].ToString();
        }
    }
}
