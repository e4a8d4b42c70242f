// Stand-in for strange-ioc's Mediator (the IoC library is not here): the component a view's context adds to talk to the view.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class Mediator : MonoBehaviour
    {
        /// After injection, before OnRegister.
        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        /// When the view is destroyed.
        public virtual void OnRemove()
        {
        }
    }
}
