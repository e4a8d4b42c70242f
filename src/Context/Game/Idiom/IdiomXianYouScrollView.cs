/*
 * Drives a wrap-content scroll list of the player's god friends, which are template ids cached
 * from IdiomModel.GodFriends; each row is one element with two character slots. Init must run
 * first, since ElementCount and the element refresh both read the cached list. RefreshXianYou
 * picks a random slot near the current scroll position, stores that slot's 1-based friend number
 * in SayIndex, and refreshes the row. Each element's Refresh then compares its slot numbers
 * against SayIndex to decide which slot shows a speech bubble.
 */
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouScrollView : UIScrollElementView
    {
        public IdiomXianYouScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }

        /// <summary>
        /// Reference taken from IdiomModel; it stays null until Init runs.
        /// </summary>
        private List<int> _godFriends;
        /// <summary>
        /// 1-based friend number whose slot shows a speech bubble. At the default of 0 no slot
        /// matches, so bubbles are hidden; -1 makes the element refresh leave bubbles untouched.
        /// </summary>
        public int SayIndex;

        public void Init()
        {
            _godFriends = Singleton<IdiomModel>.Instance.GodFriends;
            InitUIWrapContent();
        }

        public void RefreshXianYou()
        {
            float scrollValue = GetScrollbarValue();
            // Picks a window of up to six rows around the scroll position. At the end of the bar
            // it takes the last rows; otherwise it scales the bar value over the row range. With 7
            // rows, a value of 0.5 gives minIndex 3 and maxIndex 6, and a value of 1 gives
            // minIndex 2.
            int minIndex = scrollValue == 1 ? Mathf.Max(0, ElementCount() - 5) : Mathf.FloorToInt(scrollValue * (ElementCount() - 1));
            int maxIndex = Mathf.Min(minIndex + 5, ElementCount() - 1);
            // Random.Range with ints excludes its upper bound, hence the +1, so maxIndex itself
            // can be drawn.
            int randomIndex = UnityEngine.Random.Range(minIndex, maxIndex + 1);
            int randomSayIndex = Random.Range(0,2);
            if (randomIndex < 5)
            {
                // Uses the same numbering as the element's Refresh: rows 0-4 pair friend row+1
                // with friend row+6, so row 3 with slot 1 gives 9.
                SayIndex = randomIndex+1 + 5 * randomSayIndex;
            }
            else
            {
                // From row 5 on, each row holds two consecutive friends, so row 5 with slot 1
                // gives 12.
                SayIndex = 2 * randomIndex + randomSayIndex + 1;
            }
            // The row's second slot is empty: its first character speaks.
            if (SayIndex > _godFriends.Count)
            {
                // With 11 friends, row 5 slot 1 (12) becomes 11. With 7 friends, row 3 slot 1 (9)
                // becomes 4.
                SayIndex -= randomIndex < 5 ? 5 : 1;
            }
            Refresh(randomIndex);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomXianYouElementViewResourcePath;
        }

        /// <summary>
        /// Row count rules: fewer than 5 friends give one row each, since %5 leaves counts 1-4
        /// unchanged. Counts of 5 to 10 fill five two-slot rows. Above 10 it is the count halved
        /// and rounded up: 13 friends give 7 rows, with 1-10 in rows 0-4, 11-12 in row 5 and 13
        /// alone in row 6.
        /// </summary>
        public override int ElementCount()
        {
            if (_godFriends.Count == 0)
            {
                return 0;
            }
            else if (_godFriends.Count <= 10)
            {
                if (_godFriends.Count < 5)
                {
                    return _godFriends.Count%5;
                }
                else
                {
                    return 5;
                }
            }
            return Mathf.CeilToInt(MathUtils.SafeDivideFloat(_godFriends.Count, 2f));
        }

        public override void OnInitializeElement(GameObject go, int elementIndex)
        {
            // Ignores a missing object or an index outside 0..ElementCount()-1.
            if (null == go || elementIndex<0 || elementIndex >= ElementCount())
            {
                return;
            }
            AutoInjectUI.TouchAutoInjectUI<IdiomXianYouElementView>(go).Refresh(_godFriends, elementIndex, this);
        }

        /// <summary>
        /// Wrapper for one row prefab; each array holds one entry per character slot, bound through
        /// the numbered Element? paths.
        /// </summary>
        private class IdiomXianYouElementView : AutoInjectUI
        {

            [AutoUIInject("Element?",1,2)]
            public EventTriggerListener[] ClickSelects;
            
            [AutoUIInject("Element?/Player",1,2)]
            public Spine.Unity.SkeletonGraphic[] PlayerSpine;
            
            [AutoUIInject("Element?/Yun",1,2)]
            public Image[] Yun;
            
            [AutoUIInject("Element?/QiPao",1,2)]
            public GameObject[] QiPao;
            
            [AutoUIInject("Element?/QiPao/QiPaoBg",1,2)]
            public RectTransform[] QiPaoBg;
            
            [AutoUIInject("Element?/QiPao/QiPaoBg/Value",1,2)]
            public Text[] Say;

            public void Refresh(List<int> templateIds,int index,IdiomXianYouScrollView view)
            {
                for (int i = 0; i < ClickSelects.Length; i++)
                {
                    int elementIndex = 0;
                    if (index < 5)
                    {
                        // This numbering must match RefreshXianYou, otherwise the bubble lands on
                        // the wrong character.
                        elementIndex = index+1 + 5 * i;
                    }
                    else
                    {
                         elementIndex = 2*index + i+1;
                    }
                    // Slot 1 always numbers above slot 0, so once a slot falls past the end of the
                    // list the loop stops. The 1-based number is shifted down by one to index the
                    // list.
                    bool isActive = elementIndex<=templateIds.Count;
                    ClickSelects[i].gameObject.SetActiveSilent(isActive);
                    if (!isActive)
                    {
                        return;
                    }

                    int templateId = templateIds[elementIndex - 1];
                    TableTemplateGodFriends template = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(templateId);
                    // A value of -1 skips bubble handling; any other value lets XianYouSay show or
                    // hide this slot's bubble.
                    if (view.SayIndex !=-1)
                    {
                        XianYouSay(i,elementIndex,view.SayIndex,template,templateIds.Count);
                    }
                    Singleton<IdiomModel>.Instance.SetIdiomXianYouSpine( PlayerSpine[i],template.RenWu);
                    // Tapping a character opens the IdiomXianYouTuJian screen. The delegate is
                    // reassigned on every refresh, replacing any earlier one.
                    ClickSelects[i].OnClickDelegate =
                        (GameObject go, UnityEngine.EventSystems.PointerEventData data) =>
                        {
                            Context.UI.UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                            {
                                UIName = UIDefine.Name.IdiomXianYouTuJian,
                            });
                        };
                }
            }

            private void XianYouSay(int i,int elementIndex,int sayIndex,TableTemplateGodFriends template,int count)
            {
                // Only the slot whose number equals sayIndex shows its bubble; every other slot
                // visited here has its bubble hidden.
                QiPao[i].SetActiveSilent(elementIndex == sayIndex);
                if (elementIndex == sayIndex)
                {
                    // Horizontal placement: friend 1 shifts the bubble to x 72. Friend 10, and
                    // above 10 the last friend (or the second-last when the count is even), shift
                    // it to -72. All others centre it at 0. With 14 friends, 13 and 14 both go to
                    // -72.
                    if (sayIndex == 1)
                    {
                        QiPaoBg[i].localPosition = new Vector2( 72,QiPaoBg[i].localPosition.y);
                    }else if (sayIndex == 10 && sayIndex == 10 || sayIndex>10 && (sayIndex == count ||(count%2 ==0 && sayIndex == count-1)))
                    {
                        QiPaoBg[i].localPosition = new Vector2(-72, QiPaoBg[i].localPosition.y);
                    }
                    else
                    {
                        QiPaoBg[i].localPosition = new Vector2(0, QiPaoBg[i].localPosition.y);
                    }

                    // Picks one of two lines at random and falls back to the first when the second
                    // translates to null or empty. The audio lookup uses the same random index.
                    int randomIndex = Random.Range(0, 2);
                    string firstLine = LanguageManager.ToContent(template.SaySomemthingId[0]);
                    string secondLine = LanguageManager.ToContent(template.SaySomemthingId[1]);
                    if (randomIndex == 1  && !string.IsNullOrEmpty(secondLine))
                    {
                        Say[i].text = secondLine;
                    }
                    else
                    {
                        Say[i].text = firstLine;
                    }
                    // The text takes its preferred height first, then the bubble background is
                    // made 40 taller than that.
                    Say[i].rectTransform.sizeDelta = new Vector2(Say[i].rectTransform.sizeDelta.x,Say[i].preferredHeight);
                    QiPaoBg[i].sizeDelta = new Vector2(QiPaoBg[i].sizeDelta.x,  Say[i].rectTransform.sizeDelta.y+40);
                    if (template.SaySomemthingAudioId[randomIndex] != TypeUtils.GetEnumInvalid<AudioId>())
                    {
                        ManagerMediator.AudioManager.PlayAudio(template.SaySomemthingAudioId[randomIndex]);
                    }
                    // Hides the bubble again after a delay of 5, queued under the XianYouSay key.
                    // Here i is a parameter, so the lambda keeps this slot's own index.
                    ManagerMediator.TaskQueueManager.DelayAction(() => QiPao[i].SetActiveSilent(false), 5, "XianYouSay");
                }
            }
        }
    }
}
