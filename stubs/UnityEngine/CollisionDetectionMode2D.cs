// Stand-in for Unity's CollisionDetectionMode2D: a Rigidbody2D setting.
namespace UnityEngine;

public enum CollisionDetectionMode2D { Discrete, Continuous }
