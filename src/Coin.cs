using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Coin : MonoBehaviour
{
    public GameObject Fx_Coin;
    public GameObject Fx_Bonus;
    public int CoinsValue;
    public TextMesh tm;

    public Coin()
    {
    }

    public virtual void Start()
    {
        // The spendable balance is kept under "Coins" between sessions, defaulting to 0.
        CoinsValue = PlayerPrefs.GetInt("Coins", 0);
        tm.text = CoinsValue.ToString();
    }

    public virtual void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Ball")
        {
            AddCoin();
            Fx_Coin.active = true;
            // Detaching the effect keeps it alive after this coin is destroyed below.
            Fx_Coin.transform.parent = null;
            GameObject bonusFx = (GameObject)Instantiate(Fx_Bonus, gameObject.transform.position,
                Fx_Bonus.transform.rotation);
            bonusFx.SendMessage("In", 0);
            Destroy(gameObject);
        }
    }

    public virtual void AddCoin()
    {
        // "Coins" is the balance shown; "TotalCoins" counts every coin ever collected and only
        // rises here. The balance is read again, as other coins and purchases change it.
        CoinsValue = PlayerPrefs.GetInt("Coins", 0) + 1;
        PlayerPrefs.SetInt("Coins", CoinsValue);
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + 1);
        tm.text = CoinsValue.ToString();
    }
}
