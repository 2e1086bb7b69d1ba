using UnityEngine;

// The VIP account flag, stored in PlayerPrefs once the VIP ticket is bought.
public static class VIP
{
    const string KEY = "VIP_ACCOUNT";

    public static bool IsVIPAccount { get { return PlayerPrefs.GetInt(KEY, 0) == 1; } }

    public static void SetAccountAsVIP()
    {
        PlayerPrefs.SetInt(KEY, 1);
    }
}
