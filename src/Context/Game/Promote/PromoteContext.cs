/*
 * Strange IoC context for the Promote module. MapBindings registers the signal manager and model
 * with PromoteStartCommand for the start signal, then pairs each Promote view type with its
 * mediator.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Promote;
using com.bribevex.Context.UI;
using UnityEngine;


namespace com.bribevex.Context.Game.Promote
{
    public class PromoteContext : SignalMVCSContext<PromoteStartSignal>
    {
        public PromoteContext(MonoBehaviour view)
            : base(view)
        {
        }

        protected override void MapBindings()
        {
            // Passing the Singleton instances makes the injected Model and SignalManager the same
            // objects that PromoteMessage reaches through Singleton<>.Instance, so state written
            // by reply handlers is visible to views and mediators.
            MapBindings<PromoteSignalManager, PromoteModel, PromoteStartCommand>(
                Singleton<PromoteSignalManager>.Instance,
                Singleton<PromoteModel>.Instance);

            //UI View
            BindUIView<ShareUIView, ShareUIMediator>();
            // A view type left out of this list gets no mediator from this context.
            BindUIView<InviteCashOutUIView, InviteCashOutUIMediator>();
            BindUIView<InviteFriendInfoUIView, InviteFriendInfoUIMediator>();
            BindUIView<InviteGongXianJiLuUIView, InviteGongXianJiLuUIMediator>();
            BindUIView<InviteGuiZeShuoMingUIView, InviteGuiZeShuoMingUIMediator>();
            BindUIView<InviteMoreFriendsUIView, InviteMoreFriendsUIMediator>();
            BindUIView<InviteRedPacketRecordUIView, InviteRedPacketRecordUIMediator>();
            BindUIView<InviteUIView, InviteUIMediator>();
            BindUIView<InviteZhaoMuHaoYouUIView, InviteZhaoMuHaoYouUIMediator>();



        }

    }
}
