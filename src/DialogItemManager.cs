/*
 * Dims the three item sprites and gives back gold for each item still flagged in ItemManager
 * whenever the dialog is disabled, unless the static check flag was set after the last enable.
 */
using DG.Tweening;
using UnityEngine;

public class DialogItemManager: MonoBehaviour
{
    public GameObject life;
    public GameObject powerUp;
    public GameObject superPower;

    public static bool check;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnEnable()
    {
        
        // Reset on every enable, so a later disable refunds unless check is set to true first.
        check = false;
        
    }

    private void OnDisable()
    {
        
        if (check) return;

        Color color = Color.white;
        color.a = 0.3f;
        life.GetComponent<SpriteRenderer>().color = color;
        powerUp.GetComponent<SpriteRenderer>().color = color;
        superPower.GetComponent<SpriteRenderer>().color = color;
        // Each flag is cleared before UpdateGold is called, so a repeated disable cannot refund
        // the same item twice.
        if (ItemManager.life)
        {
            ItemManager.life = false;
            Singleton<GoldInapp>.Instance.UpdateGold(8000);
        }
        if (ItemManager.powerUp)
        {
            ItemManager.powerUp = false;
            Singleton<GoldInapp>.Instance.UpdateGold(3000);
        }
        if (ItemManager.superPower)
        {
            ItemManager.superPower = false;
            Singleton<GoldInapp>.Instance.UpdateGold(2000);
        }

    }
     
    // Update is called once per frame
    void Update()
    {
        
    }

}
