/*
 * Runs the tasks that Java callbacks post on the game's main thread: the first PostTask makes a
 * hidden object whose Update runs, each frame, the tasks posted before that frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class UnityDispatcher : MonoBehaviour
    {
        private static readonly Queue<Action> tasks = new Queue<Action>();
        private static UnityDispatcher instance;

        public static void PostTask(Action task)
        {
            lock (tasks)
            {
                tasks.Enqueue(task);
            }
            if (instance == null)
            {
                var go = new GameObject("UnityDispatcher");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UnityDispatcher>();
            }
        }

        private void Update()
        {
            Action[] pending;
            lock (tasks)
            {
                pending = tasks.ToArray();
                tasks.Clear();
            }
            foreach (var task in pending)
            {
                // One failing task must not drop the others.
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}
