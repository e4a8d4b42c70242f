/*
 * Sets up the idiom game's dependency context. The base context is typed with IdiomStartSignal,
 * and MapBindings registers the existing signal manager and model singletons with
 * IdiomStartCommand. It then pairs each screen view type with its mediator type. Screens outside
 * the Idiom naming, such as settings, withdrawal, red-packet and the chip activity, are paired
 * here as well.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomContext : SignalMVCSContext<IdiomStartSignal>
    {
        /// <summary>
        /// The MonoBehaviour is the context's view; IdiomRoot passes itself from Awake.
        /// </summary>
        public IdiomContext(MonoBehaviour view) : base(view)
        {
        }

        /// <summary>
        /// Binds the idiom signal manager and model, then every idiom screen with its mediator.
        /// IdiomSignalManager.CommandManager holds no signals, so no command is bound.
        /// </summary>
        protected override void MapBindings()
        {
            // The existing singleton instances are passed in, not new objects, so this context
            // works on the same manager and model that other code reaches through
            // Singleton<T>.Instance.
            this.MapBindings<IdiomSignalManager, IdiomModel, IdiomStartCommand>(Singleton<IdiomSignalManager>.Instance, Singleton<IdiomModel>.Instance);

            //UI View
            this.BindUIView<IdiomMainUIView, IdiomMainUIMediator>();
            // Each screen needs exactly one view/mediator pair here; a screen with no line here
            // gets no mediator from this context.
            this.BindUIView<IdiomFillInTheBlankUIView, IdiomFillInTheBlankUIMediator>();
            this.BindUIView<IdiomFillInTheBlankSuccessUIView, IdiomFillInTheBlankSuccessUIMediator>();
            this.BindUIView<IdiomBuyUIView, IdiomBuyUIMediator>();
            this.BindUIView<IdiomGetTiLiUIView, IdiomGetTiLiUIMediator>();
            this.BindUIView<IdiomGetTiShiUIView, IdiomGetTiShiUIMediator>();
            this.BindUIView<IdiomGetSomethingSuccessUIView, IdiomGetSomethingSuccessUIMediator>();
            this.BindUIView<IdiomRoleLevelUpUIView, IdiomRoleLevelUpUIMediator>();
            this.BindUIView<IdiomRoleInfoUIView, IdiomRoleInfoUIMediator>();
            this.BindUIView<IdiomXianYouInfoUIView, IdiomXianYouInfoUIMediator>();
            this.BindUIView<IdiomXianYouTuJianUIView, IdiomXianYouTuJianUIMediator>();
            this.BindUIView<IdiomXunXianUIView, IdiomXunXianUIMediator>();
            this.BindUIView<IdiomTiaoZhanUIView, IdiomTiaoZhanUIMediator>();
            this.BindUIView<IdiomTiaoZhanMainUIView, IdiomTiaoZhanMainUIMediator>();
            this.BindUIView<IdiomActivityUIView, IdiomActivityUIMediator>();
            this.BindUIView<IdiomDianGuUIView, IdiomDianGuUIMediator>();
            this.BindUIView<IdiomDianGuInfoUIView, IdiomDianGuInfoUIMediator>();
            this.BindUIView<IdiomXiuLianUIView, IdiomXiuLianUIMediator>();
            this.BindUIView<IdiomXiuLianEndUIView, IdiomXiuLianEndUIMediator>();
            this.BindUIView<IdiomXiuLianExplainUIView, IdiomXiuLianExplainUIMediator>();
            this.BindUIView<IdiomXiuLianCloseTiShiUIView, IdiomXiuLianCloseTiShiUIMediator>();
            this.BindUIView<IdiomRewardUIView, IdiomRewardUIMediator>();
            this.BindUIView<IdiomQianDaoUIView, IdiomQianDaoUIMediator>();
            this.BindUIView<SettingUIView, SettingUIMediator>();
            this.BindUIView<TiXianUIView, TiXianUIMediator>();
            this.BindUIView<RedPackRecordUIView, RedPackRecordUIMediator>();
            this.BindUIView<GetHongBaoUIView, GetHongBaoUIMediator>();
            this.BindUIView<RedPacketTiXianUIView, RedPacketTiXianUIMediator>();
            this.BindUIView<RedPacketTiXianJiLuUIView, RedPacketTiXianJiLuUIMediator>();
            // Written as Activity.… because this file has no using for
            // com.bribevex.Context.Game.Activity; the short name resolves through the enclosing
            // com.bribevex.Context.Game namespace.
            this.BindUIView<Activity.ChipMainUIView, Activity.ChipMainUIMediator>();
        }
    }
}
