using UnityEngine;

// Shared data handed to every action object at Init; the objects need none of their own yet.
public class ActionObjectsDB : ScriptableObject
{
}
