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

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string version { get { return "1.0"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        class Logger : ILogger { public bool logEnabled { get; set; } = true; }

        public static ILogger unityLogger { get; } = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message ?? "Null"); }
    }

    public static class Social
    {
        // A platform plug-in (Google Play Games) may put its own user here.
        public static ILocalUser localUser { get; set; } = new LocalUser();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    // The device's own user: signing in always succeeds.
    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
    }
}

namespace UnityEngine.SceneManagement
{
    // Only named by a using directive in the scripts.
    public static class SceneManager { }
}
