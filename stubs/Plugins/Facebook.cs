// Stand-in for the Facebook SDK for Unity (Facebook.Unity): initialises at once and records the app events it is sent.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static readonly List<string> LoggedEvents = new List<string>();

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            onInitComplete();
        }

        // Tells Facebook the app was opened: nothing shows on the device.
        public static void ActivateApp() { }

        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
            LoggedEvents.Add(logEvent);
        }
    }

    public static class AppEventName
    {
        public const string CompletedTutorial = "fb_mobile_tutorial_completion";
    }

    public static class AppEventParameterName
    {
        public const string ContentID = "fb_content_id";
        public const string Description = "fb_description";
        public const string Success = "fb_success";
    }
}
