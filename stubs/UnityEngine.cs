// Stand-in for the Unity engine, which can't run here: only the members TextBreak calls,
// plus RunFrame, the frame loop a host runs in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class MonoBehaviour
    {
        private readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine) => coroutines.Add(routine);

        public void StopAllCoroutines() => coroutines.Clear();

        // One frame: every running coroutine goes on to its next yield. Returns whether any is left.
        public bool RunFrame()
        {
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                if (!routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
            return coroutines.Count > 0;
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text;
    }

    public class UnityWebRequest : IDisposable
    {
        private readonly string uri;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public UnityWebRequest(string uri)
        {
            this.uri = uri;
        }

        // Reads the file:// URI from disk; any failure leaves its message in error.
        public UnityWebRequest SendWebRequest()
        {
            try
            {
                downloadHandler.text = File.ReadAllText(new Uri(uri).LocalPath);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            return this;
        }

        public void Dispose()
        {
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri);
    }
}
