/*
 * A panel view with no content logic; it only exposes the Quit trigger, which its mediator uses to
 * close the panel.
 */
using com.bribevex.SDK.UI;
using UnityEngine;
using com.bribevex.Context.UI;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteGuiZeShuoMingUIView : PromoteBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }
    }
}
