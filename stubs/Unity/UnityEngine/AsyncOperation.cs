// Stand-in for UnityEngine.AsyncOperation (the engine is not here): a coroutine waits on it until isDone.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private bool done;

        public bool isDone
        {
            get { return this.done; }
        }

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            if (this.done)
            {
                return;
            }
            this.done = true;
            this.completed?.Invoke(this);
        }
    }
}
