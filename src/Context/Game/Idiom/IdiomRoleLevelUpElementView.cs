/*
 * Draws one row in the role level-up list. Refresh sorts the role into one of three states against
 * the given level: finished, current or locked. From that state it picks the background sprite,
 * the name and level text colours, and the flag sprite. It also sets the row click to open the
 * role-info panel for that role.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoleLevelUpElementView : AutoInjectUI
    {
        [AutoUIInject("Bg")] public Image Bg;
        [AutoUIInject("Bg")] public EventTriggerListener Click;

        [AutoUIInject("Bg/Name")] public Text Name;
        [AutoUIInject("Bg/Level")] public Text Level;
        [AutoUIInject()] public Image Flag;
        [AutoUIInject()] public GameObject JianTou;

        /// <summary>
        /// Colour pairs for the name and level text: one pair for finished rows, one for the
        /// current row, and a single grey used for both texts when locked.
        /// </summary>
        private string _finishColor1 = "#7AB6EF";
        private string _finishColor2 = "#7C93A3";
        private string _NextColor1 = "#D6A615";
        private string _NextColor2 = "#A76825";
        private string _unFinishColor = "#898989";

        public void Refresh(TableTemplateRole role, int level)
        {
            // The arrow and the level text appear only for roles whose FinishLevel is non-zero.
            GameObjectHelper.SetActiveSilent(JianTou, role.FinishLevel != 0);
            GameObjectHelper.SetActiveSilent(Level.gameObject, role.FinishLevel != 0);

            // For level 5, a role with Level 3 is finished, Level 5 is current and Level 7 is
            // locked. When IsNextVersion returns true, every row counts as finished.
            bool isFinish = role.Level < level || ConfigManager.AppInfoConfig.IsNextVersion();
            bool IsCurrent = role.Level == level;

            RSpriteLoader.SetSprite(Bg, isFinish ? SpriteId.Image_ShuHangJiTiao_4 : (IsCurrent ? SpriteId.Image_ShuHangJiTiao_3 : SpriteId.Image_ShuHangJiTiao_2));

            Name.text = StringUtils.FormatColor(role.Name, isFinish ? _finishColor1 : (IsCurrent ? _NextColor1 : _unFinishColor));
            Level.text = StringUtils.FormatColor( ManagerMediator.TextDict.GetString(TextDictType.FinishLevel, role.FinishLevel), isFinish ? _finishColor2 : (IsCurrent ? _NextColor2 : _unFinishColor));
            RSpriteLoader.SetSprite(Flag, isFinish ? SpriteId.Image_Hongbao_lipinzhuangshi : (IsCurrent ? SpriteId.Image_Hongbao_dianji1 : SpriteId.Image_Hongbao_xian));

            // The delegate is assigned, not added, so a recycled row keeps only the handler for
            // its latest role. The second show parameter tells the info panel whether the role is
            // unlocked, meaning finished or current.
            Click.OnClickDelegate = delegate(GameObject go, PointerEventData data)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomRoleInfo,
                    ShowParams = new object[] { role, isFinish || IsCurrent }
                });
            };

        }

    }
}
