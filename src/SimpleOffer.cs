/*
 * Base for offers shown by RightOfferInMainScene. Subclasses report whether they are available and
 * receive the click callback in Init. Show and Hide just toggle the GameObject and can be
 * overridden.
 */
using UnityEngine;
using System;

public abstract class SimpleOffer : MonoBehaviour
{
    public abstract bool IsAvailable { get; }

    public abstract void Init(Action onOfferClick);

    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
