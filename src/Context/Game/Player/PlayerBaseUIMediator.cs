/*
 * Abstract base for player UI mediators that adds the injected player model and player signal
 * manager to UIMediator.
 */
using UnityEngine;

namespace com.bribevex.Context.Game.Player
{
    public abstract class PlayerBaseUIMediator : UIMediator
    {
        [Inject]
        public PlayerModel Model { get; set; }

        [Inject]
        public PlayerSignalManager SignalManager { get; set; }
    }
}
