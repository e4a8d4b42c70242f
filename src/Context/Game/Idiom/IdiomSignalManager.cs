/*
 * Gathers the idiom game's signals in one shared instance, split into command, view and service
 * groups; only the view group has members. Each signal is a readonly StrangeIoC Signal created
 * once, so every part of the game that reaches the singleton adds listeners to, and dispatches on,
 * the same object. Typed signals carry their arguments with each dispatch. Examples are a
 * RedPacketButtonParameter for the red-packet refresh signals, or one or two floats for the money
 * and lottery signals.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomSignalManager : Singleton<IdiomSignalManager>
    {
        /// <summary>
        /// The groups are readonly, so a group can't be swapped out from under listeners already
        /// attached to its signals.
        /// </summary>
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();


        public class CommandManager
        {

        }

        public class ViewManager
        {
            public readonly Signal IdiomFillInTheBlankNextLevelSignal = new Signal();

            public readonly Signal IdiomMainUIRefreshSignal = new Signal();
            public readonly Signal<RedPacketButtonParameter> IdiomMainUIRedPacketRefreshSignal = new Signal<RedPacketButtonParameter>();

            public readonly Signal IdiomFillInTheBlankUIRefreshSignal = new Signal();
            public readonly Signal<RedPacketButtonParameter> IdiomFillInTheBlankUIRedPacketRefreshSignal = new Signal<RedPacketButtonParameter>();
            public readonly Signal IdiomFillInTheBlankSuccessUIRefreshSignal = new Signal();

            public readonly Signal IdiomXiuLianInitPanel = new Signal();

            public readonly Signal IdiomFillInTheBlankSuccessGetWordSignal = new Signal();

            public readonly Signal IdiomFillInTheBlankSuccessShowNativeSignal = new Signal();

            public readonly Signal<float, float> TurnStartLotterySignal = new Signal<float, float>();
            public readonly Signal<float> IdiomMainRedPacketMoneySignal = new Signal<float>();
            public readonly Signal<float> IdiomMoneyRefreshSignal = new Signal<float>();
            public readonly Signal IdiomMainRefreshChipSignal = new Signal();
            public readonly Signal IdiomFillInTheBlankRefreshChipSignal = new Signal();


            public readonly Signal<bool> SetSignInRedPointSignal = new Signal<bool>();
            
            public readonly Signal RefreshMainProgressAndPercentSignal = new Signal();
            public readonly Signal RefreshFillProgressAndPercentSignal = new Signal();
            public readonly Signal RefreshFillSuccessProgressAndPercentSignal = new Signal();
            public readonly Signal RefreshTiXianViewSignal = new Signal();
            public readonly Signal RefreshTestVideoCountSignal = new Signal();
            public readonly Signal IdiomFillUIRefreshSignal = new Signal();

            public readonly Signal OpenTurntableViewSignal = new Signal();
        }

        public class ServiceManager
        {

        }
    }
}
