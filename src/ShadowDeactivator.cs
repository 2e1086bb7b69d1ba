/*
 * When an object on the Player layer collides with this one, plays the non-looping ShadowOff
 * animation on track 0 and deactivates every given shadow object. Init must run before any
 * collision. A null shadow array is replaced by an empty one, so the loop needs no null check.
 */
using UnityEngine;
using Spine.Unity;

public class ShadowDeactivator : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;

    private GameObject[] shadows;
    
    public void Init(SkeletonAnimation skeletonAnimation, GameObject[] shadows)
    {
        this.skeletonAnimation = skeletonAnimation;
        this.shadows = shadows;

        if(this.shadows == null)
        {
            this.shadows = new GameObject[0];
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            skeletonAnimation.state.SetAnimation(0, "ShadowOff", false);
            foreach(var s in shadows)
            {
                s.SetActive(false);
            }
        }
    }
}
