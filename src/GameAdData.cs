/*
 * A status flag paired with an array of GameAd entries.
 */
using UnityEngine;

public class GameAdData {
    public bool status;

    public GameAd[] data;
}
