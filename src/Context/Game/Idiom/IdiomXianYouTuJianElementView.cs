/*
 * Renders one cell of the XianYou catalogue grid from a TableTemplateGodFriends id, where -1 means
 * an empty cell that is hidden. A type heading appears only on the cell mapped to that type's
 * heading index. Name and figure appear only when IsKaiFangIdiomXianYou holds: owned entries as
 * Spine, others as a JianYing icon. A tap opens the info panel, passing the template and the
 * ownership flag as its two show parameters.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouTuJianElementView : AutoInjectUI
    {
        [AutoUIInject()]
        public GameObject Title;
        
        [AutoUIInject("Title/Value")]
        public Text LeiXing; 
        
        [AutoUIInject("Content/Bg")]
        public EventTriggerListener ClickSelect;
        
        [AutoUIInject("Content/WeiKaiFang")]
        public GameObject WeiKaiFang;
        
        [AutoUIInject("Content/KaiFang")]
        public GameObject KaiFang;
        
        [AutoUIInject("Content/KaiFang/Name/Value")]
        public Text Name;
        
        [AutoUIInject("Content/KaiFang/NoXianYou")]
        public Image NoXianYou;
        
        [AutoUIInject("Content/KaiFang/HaveXianYou")]
        public GameObject HaveXianYou;
        
        [AutoUIInject("Content/KaiFang/HaveXianYou/Player")]
        public SkeletonGraphic PlayerSpine;

        [AutoUIInject()]
        public RectTransform UpPos;
        
        [AutoUIInject()]
        public RectTransform DownPos;

        [AutoUIInject()]
        public RectTransform Content;

        /// <summary>
        /// showTitleIndexDic maps each type to the cell index that carries its heading. A type
        /// missing from the map makes the lookup throw KeyNotFoundException.
        /// </summary>
        public void Refresh(int templateId, Dictionary<string,int> showTitleIndexDic,int maxPerLine,int index)
        {
            if (templateId == -1)
            {
                gameObject.SetActiveSilent(false);
                return;
            }

            TableTemplateGodFriends template =
                ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(templateId);
            gameObject.SetActiveSilent(true);
            int titleIndex = showTitleIndexDic[template.Type];
            bool isShowTitle = titleIndex == index;
            Title.SetActiveSilent(isShowTitle);
            if (isShowTitle)
            {
                LeiXing.text = template.TypeName;
            }

            bool isKaiFang = Singleton<IdiomModel>.Instance.IsKaiFangIdiomXianYou(template.Type, template.RenWu);
            KaiFang.SetActiveSilent(isKaiFang);
            WeiKaiFang.SetActiveSilent(!isKaiFang);
            // Stays false when the entry is not KaiFang; the click handler below captures this
            // flag and isKaiFang.
            bool isHave = false;
            if (isKaiFang)
            {
                Name.text = template.RenWuName;
                isHave = Singleton<IdiomModel>.Instance.GodFriends.Contains(template.TemplateId);
                NoXianYou.gameObject.SetActiveSilent(!isHave);
                HaveXianYou.gameObject.SetActiveSilent(isHave);
                if (isHave)
                {
                    Singleton<IdiomModel>.Instance.SetIdiomXianYouSpine(PlayerSpine, template.RenWu);
                }
                else
                {
                    Singleton<IdiomModel>.Instance.SetIdiomXianYouIcon(NoXianYou, template.Type, template.RenWu,"JianYing");
                }
            }
            
            // The heading cell and the rest of that type's first line sit at DownPos, and later
            // lines sit at UpPos. With titleIndex 4 and maxPerLine 3, cells 4-6 use DownPos and
            // cell 7 uses UpPos.
            Content.anchoredPosition = isShowTitle || index < titleIndex + maxPerLine ? DownPos.anchoredPosition : UpPos.anchoredPosition;
            // Taps on cells that are not KaiFang do nothing. Otherwise the object array matches
            // IdiomXianYouInfoUIView: slot 0 is the template and slot 1 is the ownership flag.
            ClickSelect.OnClickDelegate = (GameObject go, UnityEngine.EventSystems.PointerEventData data) =>
            {
                if (!isKaiFang)
                {
                    return;
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                Context.UI.UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.IdiomXianYouInfo,
                    ShowParams = new object[]{template,isHave}
                });
            };
        }
    }
}
