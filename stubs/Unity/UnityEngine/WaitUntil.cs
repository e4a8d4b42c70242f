// Stand-in for UnityEngine.WaitUntil (the engine is not here): waits until the predicate is true.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class WaitUntil : IEnumerator
    {
        private readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !this.predicate();
        }

        public void Reset()
        {
        }
    }
}
