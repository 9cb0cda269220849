/*
 * ScriptableObject data holding score, lives and one enemy GameObject reference.
 */
using UnityEngine;

public class GameState : ScriptableObject
{
    public int Score;
    public int Lives;
    public GameObject FatalEnemy;

    private void Awake()
    {
        DontDestroyOnLoad (this);
    }
}
