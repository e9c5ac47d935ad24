using System;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHomeController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartGame()
    {
        // The scene name must match a scene in the build settings exactly, or loading fails at
        // runtime.
        SceneManager.LoadScene("ChoseLevel");
    }

    public void Setting()
    {
        
    }

    public void LeaderBoard()
    {
        SingletonGame<GPSManager>.Instance.AuthenticateAndShowLeaderBoard();
    }

    public void InviteFB()
    {
        // The invite link is built from the configured app id, so FB must be initialised first.
        FB.Mobile.AppInvite(new Uri("https://fb.me/" + FB.AppId));
    }
    
}
