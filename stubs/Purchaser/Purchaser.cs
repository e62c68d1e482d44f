// Stand-in for the game's in-app purchasing script: billing is not available, so every purchase
// answers unpaid. Nothing is unlocked and no purchase flag is set.
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public void BuyCoins12()
    {
        Unpaid("BuyCoins12");
    }

    public void BuyCoins13()
    {
        Unpaid("BuyCoins13");
    }

    void Unpaid(string product)
    {
        Host.Output("Purchase " + product + " did not complete: billing is not available");
    }
}
