/*
 * Scrolling list of red-packet records. Init takes the record list from the model's
 * GCRelateLegalMoneyRecord and then builds the wrap content. The overrides supply the row count,
 * the row prefab path and the binding of a row object to a record index.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteRedPacketRecordScrollView : UIScrollElementView
    {
        private List<RedPacketRecordInfo> records;
        
        public InviteRedPacketRecordScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate) { }

        /// <summary>
        /// Must run before ElementCount is used, because records stays null until here. The list is
        /// the model's own list, held by reference.
        /// </summary>
        public void Init(){
            records = Singleton<PromoteModel>.Instance.PromoteInfo.GCRelateLegalMoneyRecord.record;
            InitUIWrapContent();
        }

        public override string GetElementPrefabResourcePath() {
            return PathUtils.InviteRedPacketRecordElementViewResourcePath;
        }

        public int SayIndex = 0;

        public override int ElementCount() {
            return records.Count;
        }

        /// <summary>
        /// Ignores a missing object or an index outside 0..Count-1, so a stale index after the list
        /// shrinks draws nothing instead of throwing.
        /// </summary>
        public override void OnInitializeElement(GameObject go, int elementIndex){
            if (null == go || elementIndex < 0 || elementIndex >= ElementCount()) {
                return;
            }

            var wrapObject = go.TouchAutoInjectUI<InviteRedPacketRecordElementView>();
            wrapObject.Refresh(records[elementIndex]);
        }
    }
}
