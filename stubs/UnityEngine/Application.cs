// Stand-in for Unity's Application, Debug, Resources, QualitySettings and ScreenCapture: settings the host gives, log lines on stdout.
using System;
using System.IO;

namespace UnityEngine {
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        static Application() => Reset();

        /// <summary>
        /// Settable here so the host can choose them; Unity's persistentDataPath, productName and
        /// version are read-only.
        /// </summary>
        public static string persistentDataPath { get; set; }
        public static string productName { get; set; }
        public static string version { get; set; }
        /// <summary>
        /// Always LinuxPlayer here, whatever machine runs it; Unity reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        // Ends the run: PlayerPrefs are saved and the host sees QuitRequested.
        public static void Quit() {
            // The process keeps running after Quit; a Unity player closes.
            PlayerPrefs.Save();
            Host.QuitRequested = true;
        }

        internal static void Reset() {
            logMessageReceived = null;
            persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in");
            productName = "Product";
            version = "1.0";
        }

        // A failing listener is reported on stdout and does not stop the others.
        internal static void Log(string condition, string stackTrace, LogType type) {
            foreach (LogCallback listener in logMessageReceived?.GetInvocationList() ?? new Delegate[0]) {
                try {
                    listener(condition, stackTrace, type);
                } catch (Exception e) {
                    Console.WriteLine("Exception: in a log listener: " + e.GetType().Name + ": " + e.Message);
                }
            }
        }
    }

    // Each message is one line on stdout, then goes to Application.logMessageReceived.
    public static class Debug {
        public static void Log(object message) => Write(LogType.Log, "", message, "");
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, "Warning: ", message, "");
        public static void LogError(object message) => Write(LogType.Error, "Error: ", message, "");
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        public static void LogException(Exception exception) {
            string where = (exception.StackTrace ?? "").Split('\n')[0].Trim();
            Write(LogType.Exception, "Exception: ", exception.GetType().Name + ": " + exception.Message, where);
        }

        static void Write(LogType type, string prefix, object message, string stackTrace) {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine((prefix + text + (stackTrace == "" ? "" : " " + stackTrace)).Replace("\r", "").Replace('\n', ' '));
            Application.Log(text, stackTrace, type);
        }
    }

    public static class Resources {
        public static T Load<T>(string path) where T : Object => Host.resources.TryGetValue(path, out var asset) ? asset as T : null;
    }

    public static class QualitySettings {
        static int level;

        static QualitySettings() => Reset();

        public static string[] names { get; set; }

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index) => level = Math.Clamp(index, 0, Math.Max(names.Length - 1, 0));

        internal static void Reset() {
            names = new[] { "Low", "Medium", "High" };
            level = 0;
        }
    }

    public static class ScreenCapture {
        // A blank (transparent) 1x1 PNG.
        static readonly byte[] blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        // A relative path is taken under persistentDataPath.
        public static void CaptureScreenshot(string filename) {
            string path = Path.Combine(Application.persistentDataPath, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A blank image is written at once; Unity writes the rendered frame at the end of the
            // current frame.
            File.WriteAllBytes(path, blankPng);
        }
    }
}
