/*
 * Exposes only the Panel/Close listener, which the mediator maps to closing; InitAfterShow just
 * defers to the base class.
 */
using UnityEngine;
using strange.extensions.context.api;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game;
using strange.extensions.signal.impl;
using com.bribevex.Common;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class RedPacketTiXianJiLuUIView : IdiomBaseUIView
    {
        /// <summary>
        /// 退出按钮
        /// </summary>
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;


        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }
    }
}
