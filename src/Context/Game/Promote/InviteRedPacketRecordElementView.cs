/*
 * Shows one red-packet record row with its description, signed amount and time. Amounts are in
 * hundredths, so a positive 250 shows "+2.50" in green, while zero or a negative amount keeps its
 * own sign and turns red.
 */
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteRedPacketRecordElementView : AutoInjectUI
    {
        [AutoUIInject(path: "Type")]
        public LinkImageText Type;
        [AutoUIInject(path: "Money")]
        public LinkImageText Money;
        [AutoUIInject(path: "Time")]
        public LinkImageText Time;

        public void Refresh(RedPacketRecordInfo info){
            Type.text = info.desc;
            var isPlus = info.amount > 0;
            Money.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, (isPlus ? "+" : "") + (info.amount / 100f).ToString("f2"));
            // Color takes channels from 0 to 1, so the 0–255 values are divided by 255.
            Money.color =  isPlus ? new Color(66, 177, 68, 255)/255f : new Color(255, 51, 89, 255)/255f;
            Time.text = info.time;
        }
    }
}
