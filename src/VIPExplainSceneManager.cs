using System;
using UnityEngine;

// The VIP explanation screen over the main menu: goes back, or buys the VIP ticket with the loading overlay shown.
public class VIPExplainSceneManager : MonoBehaviour
{
    public static event Action<VIPExplainSceneManager> OnEnter;

    [SerializeField]
    GameObject loading;

    IVIPExplainSceneDirector director;

    void Start()
    {
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    public void Init(IVIPExplainSceneDirector director)
    {
        this.director = director;
    }

    public void OnBackButtonClick()
    {
        director.BackToMainScene();
    }

    public void OnBuyButtonClick()
    {
        IAPManager iapManager = IAPManager.GetInstance();
        iapManager.SetLoadingObject(loading);
        iapManager.BuyProduct(IAPs.VIPTicket);
    }
}
