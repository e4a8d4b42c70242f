/*
 * Lists per-day contribution records in a scrolling panel. On show, the nested scroll view takes
 * the record list from the PromoteModel and builds its wrap content. Each element then formats one
 * DayRecordInfo into its TuDi, TuSun, total and day texts.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using static com.bribevex.Context.Game.Idiom.BallPlayerInfo;

namespace com.bribevex.Context.Game.Promote
{
    public class InviteGongXianJiLuUIView : PromoteBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/Record")] public InviteGongXianRecordScrollView ScrollView;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            ScrollView.Init();
        }

        public class InviteGongXianRecordScrollView : UIScrollElementView
        {
            public List<DayRecordInfo> records = new List<DayRecordInfo>();
            public InviteGongXianRecordScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate) { }

            public void Init()
            {
                // This must run before the wrap content is built, because ElementCount reads this
                // list.
                records = Singleton<PromoteModel>.Instance.PromoteInfo.GCRelateLegalMoneyDayRecord.record;
                InitUIWrapContent();
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.InviteGongXianJiLuElementViewResourcePath;
            }

            public override int ElementCount()
            {
                return records.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // Indices outside the record list, or a missing object, leave the element
                // untouched.
                if (null == go || elementIndex < 0 || elementIndex >= ElementCount())
                {
                    return;
                }

                go.TouchAutoInjectUI<InviteGongXianRecordElementView>().Refresh(records[elementIndex]);
            }
        }

        public class InviteGongXianRecordElementView : AutoInjectUI
        {
            [AutoUIInject] public Text TuDi;
            [AutoUIInject] public Text TuSun;
            [AutoUIInject] public Text Total;
            [AutoUIInject("Time/Value")] public Text Time;

            public void Refresh(DayRecordInfo record)
            {
                // child and grandChild are in hundredths: 150 and 275 display as 1.50 and 2.75,
                // with a total of 4.25.
                float tudi = record.child / 100f;
                float tusun = record.grandChild / 100f;
                TuDi.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTuDiTotalGongXian, tudi.ToString("f2"));
                TuSun.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTuSunTotalGongXian, tusun.ToString("f2"));
                Total.text = ManagerMediator.TextDict.GetString(TextDictType.InviteTotalGongXian1, (tudi + tusun).ToString("f2"));

                // Takes the five characters after the first '-' and splits them, so a time shaped
                // YYYY-MM-DD yields MM and DD. The time needs five characters after that '-'; if
                // it has no '-', the cut starts at the first character.
                string[] monthAndDay = record.time.Substring(record.time.IndexOf("-") + 1, 5).Split('-');
                Time.text = ManagerMediator.TextDict.GetString(TextDictType.InviteGongXianTime, monthAndDay[0], monthAndDay[1]);
            }
        }
    }
}
