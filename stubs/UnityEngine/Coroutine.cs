// Stand-in for the Unity engine: coroutine handles and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal string methodName;
        internal bool done;
        internal object wait;
        internal int yieldFrame;
        internal float resumeAt;
        internal bool Holds(IEnumerator e) { foreach (var s in stack) if (s == e) return true; return false; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        /// <summary>
        /// The end time is set on the first check and never cleared, so a reused instance stops
        /// waiting at once, whereas Unity resets it after each finished wait.
        /// </summary>
        float until = -1f;
        public override bool keepWaiting
        {
            get
            {
                if (until < 0f) until = Time.realtimeSinceStartup + waitTime;
                return Time.realtimeSinceStartup < until;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        internal float prog;
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : prog; } }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Complete()
        {
            if (done) return;
            done = true;
            completed?.Invoke(this);
        }
    }
}
