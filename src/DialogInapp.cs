/*
 * Slides the dialog to world Y 0 with a 0.3-second ease-out tween on Show, while Hide and the No
 * button snap it straight back to the position recorded in Start.
 */
using DG.Tweening;
using UnityEngine;

public class DialogInapp : Singleton<DialogInapp>
{
    private Vector3 savePosition;

    // Start is called before the first frame update
    void Start()
    {
        savePosition = transform.position;
        
    }

    private void OnEnable()
    {
        
    }

    private void OnDisable()
    {
        
    }

    public void Hide()
    {
        
        transform.position = savePosition;
    }

    public void Show()
    {
        transform.DOMoveY(0, 0.3f).SetEase(Ease.OutQuad);
    }

    public void OnClickNo()
    {
        Hide();
    }
}
