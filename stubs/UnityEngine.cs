// Stand-in for the Unity engine: only what the game's scripts call, plus the setters a host needs.
// It is not Unity; it renders, plays and loads nothing.
using System;

namespace UnityEngine
{
    public class Component
    {
        public Transform transform = new Transform();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject
    {
        public bool activeSelf = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }
    }

    public class Animation : Behaviour
    {
        public void Play()
        {
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the screen point unchanged, whereas Unity's camera projects it into world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        /// <summary>
        /// A plain field that the host sets, whereas Unity's Time.deltaTime is read-only and set by
        /// the engine each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// Prints exactly as Log does, whereas Unity marks the message as an error.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;

        public static SocialPlatforms.ILocalUser localUser => Active?.localUser ?? new SignedOut();

        public static void ReportProgress(string achievementId, double progress, Action<bool> callback) =>
            Active?.ReportProgress(achievementId, progress, callback);

        public static void ReportScore(long score, string board, Action<bool> callback) =>
            Active?.ReportScore(score, board, callback);

        public static void ShowAchievementsUI() => Active?.ShowAchievementsUI();

        public static void ShowLeaderboardUI() => Active?.ShowLeaderboardUI();

        private class SignedOut : SocialPlatforms.ILocalUser
        {
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementId, double progress, Action<bool> callback);

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }
}
