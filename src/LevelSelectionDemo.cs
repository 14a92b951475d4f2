using UnityEngine;

/// <summary>
/// Holds the level that the player chose; the stops, the intro and the timer read it.
/// </summary>
public class LevelSelectionDemo : MonoBehaviour
{
    public static LevelSelectionDemo instance;

    public int currentLevel;

    void Awake()
    {
        instance = this;
    }
}
