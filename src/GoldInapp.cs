/*
 * Keeps the player's gold in PlayerPrefs under "Gold" and shows it on a TextMesh, either directly
 * or by rolling the number.
 */
using UnityEngine;

public class GoldInapp : Singleton<GoldInapp> {

    public TextMesh txtMesh;
    public int gold;
	void Start () {
        UpdateTxtGold(false, 0);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateTxtGold(bool roll = false, int up = 0)
    {
        // Gold is reloaded from PlayerPrefs here, so the cached field matches saved data after
        // each call.
        this.gold = PlayerPrefs.GetInt("Gold", 0);
        if (roll)
        {

            GetComponent<RollNumber>().Roll(this.gold - up, this.gold, 0.5f);
        }else if(txtMesh != null)
        {
            txtMesh.text = this.gold + "";
        }
            
    }

    public void UpdateGold(int up)
    {
        // Adds to the cached value, then saves it. For example, 100 plus 25 saves 125 and rolls
        // from 100 to 125.
        this.gold += up;
        PlayerPrefs.SetInt("Gold", gold);
        UpdateTxtGold(true, up);
    }

    public bool CheckGold(int cost)
    {
        // Equal gold counts as enough.
        if (this.gold >= cost )
        {
            return true;
        }
        return false;
    }
}
