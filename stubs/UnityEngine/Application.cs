// Stand-in for the Unity engine's Application, Screen, Debug and Social, and the namespaces
// UnityEngine.SocialPlatforms and UnityEngine.SceneManagement.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English, Korean, Japanese, German, Dutch, French, Spanish, Russian, ChineseTraditional,
        Vietnamese, Thai, Turkish, Italian, Czech, Indonesian, Portuguese
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message ?? "Null"); }
    }

    public static class Social
    {
        // Google Play Games puts a new, signed-out user here when it is activated.
        public static LocalUser localUser { get; set; } = new LocalUser();
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The device's user: signing in always succeeds.
    public class LocalUser
    {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
    }
}

namespace UnityEngine.SceneManagement
{
    // Only named by a using directive in the scripts.
    public static class SceneManager { }
}
