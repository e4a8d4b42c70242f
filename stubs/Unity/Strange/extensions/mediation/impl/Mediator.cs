// Stand-in for strange-ioc's Mediator (the IoC library is not here): the component a view's context adds to talk to the view.
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class Mediator : MonoBehaviour
    {
        /// 注入之后, OnRegister 之前
        public virtual void PreRegister()
        {
        }

        public virtual void OnRegister()
        {
        }

        /// 视图销毁时
        public virtual void OnRemove()
        {
        }
    }
}
