/*
 * Downloads a URL with Unity's WWW inside a coroutine, restarting or abandoning the request when
 * progress stalls. It passes the finished request to an optional callback and then disposes it.
 */
namespace FendaFen
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public sealed class ResourceUpdater
    {
        private const float RETRY_LAG = 30f;

        public static IEnumerator CoroutineLoad(string url, Action<WWW> action = null)
        {
            WWW www = new WWW(url);
            float time_start = Time.time;
            // The retry state is local, so each download keeps its own counter and progress sample.
            int _retry_times = 0;
            float _download_progress = 0f;
            while (!www.isDone)
            {
                // This runs after each 30 seconds unfinished. The first check records progress. If
                // progress still equals that value at the second check, InitWWW restarts the
                // request. If it still matches at the third check, the request is disposed and
                // action is never called.
                if (Time.time - time_start > RETRY_LAG)
                {
                    if (_retry_times == 0)
                    {
                        _download_progress = www.progress;
                        Debug.LogError("[DOWNLOAD]first retry: " + url + ", progress: " + _download_progress);
                        time_start = Time.time;
                        _retry_times++;
                        continue;
                    }
                    if (_download_progress == www.progress)
                    {
                        if (_retry_times > 1)
                        {
                            Debug.LogError("[DOWNLOAD]download failed: " + url + ", progress: " + _download_progress);
                            www.Dispose();
                            yield break;
                        }
                        www.InitWWW(url, null, null);
                        time_start = Time.time;
                        _retry_times++;
                        continue;
                    }
                    // Progress moved, so the counter resets but the timer does not. The next frame
                    // records the new progress as a first check.
                    _retry_times = 0;
                }
                yield return null;
            }
            // An error is only logged, and action still receives the request, so the callback must
            // check error itself.
            if (!string.IsNullOrEmpty(www.error))
            {
                UnityEngine.Debug.Log(www.error + ",so load from local Resources");
            }
            if (action != null)
            {
                action(www);
            }
            // The request is disposed right after the callback, so action must not keep it for
            // later use.
            www.Dispose();
        }
    }
}
