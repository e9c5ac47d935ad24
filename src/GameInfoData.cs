/*
 * A status flag paired with a single GameAd.
 */
using UnityEngine;

public class GameInfoData {
    public bool status;

    public GameAd data;

}
