// Plain stand-in for the Facebook SDK (Facebook.Unity), not the SDK: only the members the game's
// scripts call. The app id comes from the FB_APP_ID setting (the SDK's settings file); invites are
// logged and kept, never sent.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        static bool initialized;

        public static string AppId { get; private set; }

        public static void Init()
        {
            AppId = Environment.GetEnvironmentVariable("FB_APP_ID");
            initialized = true;
        }

        public static class Mobile
        {
            // The stand-in's own: the last invite that would have been sent.
            public static Uri sentInvite { get; private set; }

            public static void AppInvite(Uri appLinkUrl)
            {
                if (!initialized)
                {
                    Debug.LogError("FB.Init() has not been called");
                    return;
                }
                sentInvite = appLinkUrl;
                Debug.Log("App invite: " + appLinkUrl);
            }
        }
    }
}
