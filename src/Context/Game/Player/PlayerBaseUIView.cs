/*
 * Abstract base for player UI views that adds the injected player model and player signal manager
 * to UIView.
 */
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Player
{
    public abstract class PlayerBaseUIView : UIView
    {
        [Inject]
        public PlayerModel Model { get; set; }

        [Inject]
        public PlayerSignalManager SignalManager { get; set; }
    }
}
