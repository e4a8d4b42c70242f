/*
 * Fills the turntable's prize slots from the ZhuanPan table. Init walks the table rows, maps each
 * row's TemplateId to a slot, and sets that slot's icon from the row's item and its label to the
 * row's count. Rows whose item has no table entry are skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using ManagerMediator = com.bribevex.Common.ManagerMediator;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 转盘界面的奖励元素
    /// </summary>
    public class IdiomTurntableElementView : UIElementView
    {
        #region Public Properties

        /// <summary>
        /// Eight icons and eight names come from the MatterIconView children. Slot n is written by
        /// the row whose TemplateId is n + 1.
        /// </summary>
        [AutoUIInject("Matters/MatterIconView?/Icon", 0, 8)]
        public Image[] Icons;
        [AutoUIInject("Matters/MatterIconView?/Name", 0, 8)]
        public Text[] Names;

        #endregion

        #region 构造函数

        public IdiomTurntableElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        #endregion

        #region 方法

        public void Init()
        {
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>(delegate (TableTemplateZhuanPan tableRow)
            {
               // TemplateId is 1-based: TemplateId 1 fills slot 0 and TemplateId 8 fills slot 7.
               // Any other id falls outside the arrays.
               int templateIndex =  tableRow.TemplateId-1;
               TableTemplateItem tableTemplateItem = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(tableRow.ItemId);
               if (tableTemplateItem == null)
               {
                  return;
               }

               // Slot 3 (TemplateId 4) shows the fixed DaHongBao sprite instead of the item art.
               // It is also the one slot that passes false as the last SetSprite argument.
               RSpriteLoader.SetSprite(Icons[templateIndex], templateIndex==3? SpriteId.Image_ZhuanPan_DaHongBao:tableTemplateItem.BigSpriteId, templateIndex!=3);
               LanguageManager.SetText(Names[templateIndex], tableRow.Count.ToString());
            });
        }

        #endregion
    }
}
