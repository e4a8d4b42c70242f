// Stand-in for UnityEngine.Coroutine (the engine is not here): a running IEnumerator stepped by Engine each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        // what it waits on: null = next frame
        private object waitingOn;
        private float resumeAt;
        private bool endOfFrame;
        private int stepFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            this.stack.Push(routine);
        }

        internal void Stop()
        {
            this.done = true;
            this.owner.coroutines.Remove(this);
        }

        // true when the coroutine may run now (phase: false = after Update, true = end of frame)
        internal bool Ready(bool endOfFramePhase)
        {
            if (this.done || this.endOfFrame != endOfFramePhase)
            {
                return false;
            }
            // what yielded during this frame's Update waits for the next frame
            if (!endOfFramePhase && this.stepFrame == Time.frameCount)
            {
                return false;
            }
            switch (this.waitingOn)
            {
                case null:
                    return true;
                case WaitForSeconds _:
                    return Time.time >= this.resumeAt;
                case Coroutine c:
                    return c.done;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        // runs until the next yield that waits
        internal void Step()
        {
            this.waitingOn = null;
            this.endOfFrame = false;
            this.stepFrame = Time.frameCount;
            while (!this.done)
            {
                if (this.owner == null || this.owner.gameObject == null || !this.owner.gameObject.activeInHierarchy)
                {
                    this.Stop();
                    return;
                }
                IEnumerator top = this.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    this.Stop();
                    return;
                }
                if (!more)
                {
                    this.stack.Pop();
                    if (this.stack.Count == 0)
                    {
                        this.Stop();
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                switch (current)
                {
                    case null:
                        return;
                    case WaitForSeconds w:
                        this.waitingOn = w;
                        this.resumeAt = Time.time + w.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        this.endOfFrame = true;
                        return;
                    case Coroutine c:
                        if (c.done)
                        {
                            continue;
                        }
                        this.waitingOn = c;
                        return;
                    case AsyncOperation op:
                        if (op.isDone)
                        {
                            continue;
                        }
                        this.waitingOn = op;
                        return;
                    case IEnumerator nested:
                        this.stack.Push(nested);
                        continue;
                    // Other yield values, WaitForFixedUpdate included, resume after the next
                    // Update here; Unity resumes WaitForFixedUpdate after its physics step.
                    default:
                        return;
                }
            }
        }
    }
}
