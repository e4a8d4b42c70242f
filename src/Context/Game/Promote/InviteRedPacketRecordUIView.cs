/*
 * View for the red-packet record window, which reloads its record list from the model in
 * InitAfterShow once the base setup is done.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteRedPacketRecordUIView : PromoteBaseUIView
    {
        [AutoUIInject(path: "Panel/Close")]
        public EventTriggerListener Quit;

        [AutoUIInject(path:"Panel/JiLu/ScrollView")]
        public InviteRedPacketRecordScrollView ScrollView;

        protected override void InitAfterShow(){
            base.InitAfterShow();
            ScrollView.Init();
        }
    }
}
