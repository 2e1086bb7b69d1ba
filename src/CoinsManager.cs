using UnityEngine;

// Coins a run earns: one coin for every dunksPerCoin dunks.
public class CoinsManager : MonoBehaviour
{
    [SerializeField]
    private int dunksPerCoin = 1;

    private int dunks;

    public void Init()
    {
        Restart();
    }

    public void Restart()
    {
        dunks = 0;
    }

    public int GetCoinsForDunk()
    {
        dunks++;
        return dunks % dunksPerCoin == 0 ? 1 : 0;
    }
}
