/*
 * Collects every Rigidbody2D under a ragdoll root, inactive children included, and Customize
 * switches them all to continuous collision detection.
 */
using UnityEngine;


public class RagdollCustomizer
{
    private Rigidbody2D[] rigidbodies;

    public RagdollCustomizer(Transform ragdollParent)
    {
        rigidbodies = ragdollParent.GetComponentsInChildren<Rigidbody2D>(true);
    }

    public void Customize()
    {
        foreach(var item in rigidbodies)
        {
            item.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        }
    }
}
