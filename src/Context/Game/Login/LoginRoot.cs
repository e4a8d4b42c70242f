/*
 * Scene entry point that creates the login context in Awake and passes itself as the context's
 * view.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Login
{
    public class LoginRoot : ContextRoot<LoginRoot, LoginContext>
    {
        void Awake()
        {
            Context = new LoginContext(this);
        }
    }
}
