/*
 * Sets up the player context. MapBindings ties the singleton player signal manager and model to
 * the context, with PlayerStartCommand as the start command. It then pairs three popup views with
 * their mediators: anti-addiction, real-name authentication and private agreement.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Player
{
    public class PlayerContext : SignalMVCSContext<PlayerStartSignal>
    {
        public PlayerContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            this.MapBindings<PlayerSignalManager, PlayerModel, PlayerStartCommand>(Singleton<PlayerSignalManager>.Instance, Singleton<PlayerModel>.Instance);
            this.BindUIView<AntiAddictionUIView, AntiAddictionUIMediator>();
            this.BindUIView <RealNameAuthenticationUIView, RealNameAuthenticationUIMediator>();
            this.BindUIView<PrivateAgreementUIView, PrivateAgreementUIMediator>();
       }
    }
}
