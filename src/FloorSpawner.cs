/*
 * Keeps a chain of pooled floor pieces running ahead of the player. Init stores the player,
 * prepares floorContainer and calls Restart, which returns every piece to the pool and places one
 * first floor. Update then adds floors behind the newest one until the list holds floorReserve
 * pieces. It also releases the oldest piece once the player has passed the end of the second. The
 * floors list mirrors the pieces taken from floorContainer, oldest first.
 */
using UnityEngine;
using System.Collections.Generic;

public class FloorSpawner : MonoBehaviour
{

    [SerializeField]
    private Vector2 leftDownCorner;

    [SerializeField]
    private int floorReserve;

    [SerializeField]
    private ObjectsContainer floorContainer;

    private Transform player;

    private List<Floor> floors;

    private bool working;

    public void Init(Transform player)
    {
        this.player = player;

        floorContainer.Init();

        floors = new List<Floor>();

        Restart();
    }

    public void Restart()
    {
        ClearLevel();
        SpawnStart();
        working = true;
    }

    private void ClearLevel()
    {
        floorContainer.Restart();
        floors.Clear();
    }

    private void SpawnStart()
    {
        var floor = floorContainer.GetNextObject<Floor>();
        floor.gameObject.SetActive(true);

        floor.Init(leftDownCorner);

        floor.SetAsFirst();
        floors.Add(floor);
    }

    private void SpawnNext()
    {
        var floor = floorContainer.GetNextObject<Floor>();
        floor.gameObject.SetActive(true);

        floor.Init(leftDownCorner);

        floor.SetBehind(floors[floors.Count - 1]);
        floors.Add(floor);
    }

    private void RemoveFirstNode()
    {
        var floor = floors[0];

        floorContainer.EndUsing(floor.transform);
        floors.RemoveAt(0);
    }

    void Update()
    {
        if (working)
        {
            if (floors.Count < floorReserve)
            {
                SpawnNext();
            }

            // Tests the second floor rather than the first, so the first piece is released only
            // after the player has passed the end of the next one; the read needs at least two
            // floors in the list.
            if (floors[1].GetEndPoint() < player.position.x)
            {
                RemoveFirstNode();
            }
        }
    }
}
