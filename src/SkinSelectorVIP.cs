using UnityEngine;

// Shows the VIP look of a button (claim at once) or the normal one (watch a video first).
public class SkinSelectorVIP : MonoBehaviour
{
    [SerializeField]
    private GameObject vipSkin;
    [SerializeField]
    private GameObject normalSkin;

    public void RefreshSkin()
    {
        vipSkin.SetActive(VIP.IsVIPAccount);
        normalSkin.SetActive(!VIP.IsVIPAccount);
    }
}
