/*
 * A status flag paired with an AdmobConfig holding banner and interstitial switches, display
 * counters and ad unit IDs.
 */
using UnityEngine;

public class AdmobConfigData
{
    public bool status;

    public AdmobConfig data;
}


[System.Serializable]
public class AdmobConfig
{
    public bool bannerShow;

    public bool interShow;

    public int showType;

    public int interNumberShow;

    public int interTimeShow;

    public string bannerId;

    public string interId;

}
