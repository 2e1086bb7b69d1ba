/*
 * Keeps a shadow under the player each frame and raises its height with the player's altitude;
 * Init must run before the first Update.
 */
using UnityEngine;

public class PlayerShadow : MonoBehaviour
{
    private PlayerTransform playerTransform;
    [SerializeField] private float maxYDistance;
    [SerializeField] private float altitudeScaler;
    private float defaultYPostion;
    public void Init(PlayerTransform playerTransform)
    {
        this.playerTransform = playerTransform;
        this.defaultYPostion = playerTransform.position.y;
    }
    public void Update()
    {
        // Height is y times altitudeScaler plus the starting y, clamped to between the starting y
        // and maxYDistance; e.g. y 2, scaler 0.5, start 0 gives 1.
        this.transform.position = playerTransform.position.ChangeY(
            Mathf.Clamp(playerTransform.position.y * altitudeScaler + defaultYPostion, defaultYPostion, maxYDistance));
    }
}
