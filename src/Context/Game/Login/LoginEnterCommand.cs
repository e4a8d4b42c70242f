/*
 * Login command bound to the login-enter signal. It receives an injected boolean in isDefault, and
 * its Execute body is empty.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Login
{
    public class LoginEnterCommand : LoginBaseCommand
    {
        [Inject]
        public bool isDefault { get; set; }
        public override void Execute()
        {
        }
    }
}
