/*
 * Keeps the player's coins, makes the first awakened Shop the shared instance, and adds
 * videoReward whenever Video runs through.
 */
using System.Collections;
using UnityEngine;

public class Shop : MonoBehaviour {

    public static Shop _instance;
    public int coins = 0;
    public int videoReward = 100;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    // Grants the reward for a watched video.
    public IEnumerator Video()
    {
        coins += videoReward;
        yield break;
    }
}
