/*
 * Fills one slot of the role preview with the target role's FinishLevel and a sprite picked by its
 * Type; an id of -1 or a missing table row hides the slot.
 */
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using Text = UnityEngine.UI.Text;

namespace com.bribevex.Context.Game.Idiom
{
    public partial class IdiomFillInTheBlankSuccessUIView
    {
        public class OpenPreviewLevelElementView : UIElementView
        {
            /// <summary>
            /// Indexed by the integer value of the role's Type, so the order must match that enum's
            /// numbering.
            /// </summary>
            private static SpriteId[] _spriteIds = {SpriteId.Image_JieSuan_RenShengJi, SpriteId.Image_JieSuan_FangShengJi, SpriteId.Image_JieSuan_XunXian};

            [AutoUIInject("Icon")] public Image Icon;
            [AutoUIInject("Level")] public Text Level;

            public OpenPreviewLevelElementView(Transform elementViewTransform,
                EventTriggerListener.PointerDelegate onClickDelegate = null) : base(elementViewTransform, onClickDelegate)
            {
            }

            public void Init(int id)
            {
                // -1 is how RefreshOpenPreviewView asks for an empty slot when there is no
                // following template.
                if (id == -1)
                {
                    GameObjectHelper.SetActiveSilent(RectTransform.gameObject, false);
                    return;
                }
                TableTemplateRole iconInfo = ManagerMediator.DataManager.GetTableData<TableTemplateRole>(id);
                GameObjectHelper.SetActiveSilent(RectTransform.gameObject, iconInfo != null);
                if (iconInfo == null) return;
                LanguageManager.SetText(Level, ManagerMediator.TextDict.GetString(TextDictType.LevelCount, iconInfo.FinishLevel));
                RSpriteLoader.SetSprite(Icon,_spriteIds[(int)iconInfo.Type]);
            }
        }
    }
}
