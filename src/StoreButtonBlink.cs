using UnityEngine;

// Turns on the store button's blink while the coins pay for the next prize-machine draw.
public class StoreButtonBlink : MonoBehaviour
{
    [SerializeField]
    private GameObject blink;

    public void Init()
    {
        Refresh();
    }

    public void Refresh()
    {
        blink.SetActive(PrizeMachine.GetPrizes().Count > 0
            && PlayerData.Instance.GetCoinsCount() >= new NextDrawInfo().GetCurrentMascotPrice());
    }
}
