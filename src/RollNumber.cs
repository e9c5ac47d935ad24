using UnityEngine;

/// <summary>
/// Counts the number shown by the TextMesh on this object from one value to another.
/// </summary>
public class RollNumber : MonoBehaviour
{
    private int from;
    private int to;
    private float duration;
    private float time;
    private bool rolling;

    public void Roll(int from, int to, float duration)
    {
        this.from = from;
        this.to = to;
        this.duration = duration;
        this.time = 0;
        this.rolling = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!rolling) return;
        time += Time.deltaTime;
        if (time >= duration)
        {
            rolling = false;
        }
        int shown = rolling ? from + (int)((to - from) * time / duration) : to;
        GetComponent<TextMesh>().text = shown + "";
    }
}
