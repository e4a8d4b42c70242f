/*
 * Fills the XianYou detail panel from its show parameters: slot 0 holds the
 * TableTemplateGodFriends row and slot 1 says whether the player owns that entry. An owned entry
 * shows the animated Spine figure; any other shows a static icon fetched with the "JianYing" key.
 * The name and description are then set, and the description block is resized to fit its text.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouInfoUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;
        
        [AutoUIInject("Panel/HaveXianYou")]
        public GameObject HaveXianYou;
        [AutoUIInject("Panel/HaveXianYou/Player")]
        public SkeletonGraphic PlayerSpine;
        
        [AutoUIInject("Panel/NoXianYou")]
        public Image NoXianYou;

        [AutoUIInject("Panel/Name/Value")]
        public Text Name;
        
        [AutoUIInject("Panel/Info/Viewport/Content/RenWuXiaoZhuan/Info")]
        public Text Info;
        [AutoUIInject("Panel/Info/Viewport/Content")]
        public RectTransform Content;
        [AutoUIInject("Panel/Info/Viewport/Content/RenWuXiaoZhuan/Title")]
        public RectTransform RenWuXiaoZhuanTitle;
        [AutoUIInject("Panel/Info/Viewport/Content/RenWuXiaoZhuan")]
        public RectTransform RenWuXiaoZhuan;
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            TableTemplateGodFriends template = ShowParams.GetParam<TableTemplateGodFriends>(0);
            // Defaults to false, so a caller that passes only the template gets the not-owned
            // layout.
            bool isHave = ShowParams.GetParam<bool>(1, false);
            HaveXianYou.SetActiveSilent(isHave);
            NoXianYou.gameObject.SetActiveSilent(!isHave);
            if (isHave)
            {
                Model.SetIdiomXianYouSpine(PlayerSpine, template.RenWu);
            }
            else
            {
                Singleton<IdiomModel>.Instance.SetIdiomXianYouIcon(NoXianYou, template.Type, template.RenWu,"JianYing");
            }

            Name.text = template.RenWuName;
            Info.text = StringUtils.TransformString( template.RenWuDesc);
            // The height steps run in order. The text takes its preferred height first, then its
            // parent block becomes text height plus title height, and only after that are the
            // Content children sorted vertically, so each step reads the size set by the one
            // before.
            Info.rectTransform.sizeDelta = new Vector2(Info.rectTransform.sizeDelta.x,Info.preferredHeight);
            RenWuXiaoZhuan.sizeDelta = new Vector2(RenWuXiaoZhuan.sizeDelta.x, Info.rectTransform.sizeDelta.y + RenWuXiaoZhuanTitle.sizeDelta.y);
            Content.SortChildrenPositionVertically(true);
        }
    }
}
