/*
 * Publishes the last-awakened instance through a static field and holds the current GameState.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public GameState GameState;

    void Awake()
    {
        Instance = this;
    }
}
