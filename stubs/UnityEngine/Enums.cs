// Stand-in for Unity's small enums: log types and 2D physics settings.
namespace UnityEngine;

public enum LogType { Error, Assert, Warning, Log, Exception }

public enum CollisionDetectionMode2D { Discrete, Continuous }

