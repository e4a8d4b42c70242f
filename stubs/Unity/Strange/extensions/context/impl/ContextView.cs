// Stand-in for strange-ioc's ContextView (the IoC library is not here): the scene object that holds a context; views below it register there.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }

        protected virtual void OnDestroy()
        {
            Context owned = this.context as Context;
            if (owned != null)
            {
                owned.OnRemove();
            }
        }
    }
}
