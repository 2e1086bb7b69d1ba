using UnityEngine;

// One floor piece; its position is its left-down corner and pieces are laid end to end.
public class Floor : MonoBehaviour
{
    [SerializeField]
    private float width = 20;

    private Vector2 leftDownCorner;

    public void Init(Vector2 leftDownCorner)
    {
        this.leftDownCorner = leftDownCorner;
    }

    public void SetAsFirst()
    {
        transform.position = leftDownCorner;
    }

    public void SetBehind(Floor previous)
    {
        transform.position = new Vector2(previous.GetEndPoint(), leftDownCorner.y);
    }

    public float GetEndPoint()
    {
        return transform.position.x + width;
    }
}
