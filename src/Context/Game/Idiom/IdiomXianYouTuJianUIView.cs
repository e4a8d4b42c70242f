/*
 * On show, the gallery's scroll view walks the god-friend table once and groups template ids by
 * Type in first-seen order. It then flattens those groups into one list in which every group
 * starts at a multiple of MaxPerLine. The scroll base reads ElementCount and calls
 * OnInitializeElement for each cell. Each call hands the element view the cell's template id, the
 * Type-to-start-index map, the line width and the cell index.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Gallery of every immortal friend (TableTemplateGodFriends), grouped by Type; each group starts
    /// on a new line whose first cell draws the group's header.
    /// </summary>
    public class IdiomXianYouTuJianUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        [AutoUIInject("Panel/ScrollView")]
        public IdiomXianYouTuJianScrollView ScrollView;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Runs on every show. Init clears both collections first, so reopening the screen does
            // not append a second copy of the cells.
            this.ScrollView.Init();
        }

        /// <summary>
        /// Cells in table order, a group padded with -1 (hidden cells) to a whole line before the next
        /// group begins.
        /// </summary>
        public class IdiomXianYouTuJianScrollView : UIScrollElementView
        {
            /// <summary>
            /// Items per row.
            /// </summary>
            public const int MaxPerLine = 4;

            /// <summary>
            /// One entry per cell: a template id, or -1 for a padding cell.
            /// </summary>
            private readonly List<int> _templateIds = new List<int>();

            /// <summary>
            /// Type -> index of the group's first cell
            /// </summary>
            private readonly Dictionary<string, int> _showTitleIndexDic = new Dictionary<string, int>();

            public IdiomXianYouTuJianScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
                : base(elementViewTransform, onClickDelegate)
            {
            }

            public void Init()
            {
                // The types list keeps the order in which each Type was first met, so groups
                // appear in table iteration order rather than in dictionary order.
                List<string> types = new List<string>();
                Dictionary<string, List<int>> typeTemplateIds = new Dictionary<string, List<int>>();
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateGodFriends>((TableTemplateGodFriends tableRow) =>
                {
                    if (!typeTemplateIds.ContainsKey(tableRow.Type))
                    {
                        types.Add(tableRow.Type);
                        typeTemplateIds.Add(tableRow.Type, new List<int>());
                    }
                    typeTemplateIds[tableRow.Type].Add(tableRow.TemplateId);
                });

                this._templateIds.Clear();
                this._showTitleIndexDic.Clear();
                for (int i = 0; i < types.Count; i++)
                {
                    // Pads up to the next multiple of MaxPerLine before each group. Example: a
                    // first group of 6 ids leaves 6 cells, and 6 % 4 = 2, so two -1 cells are
                    // added and the next group starts at index 8. The first group starts at 0 with
                    // no padding, and nothing is padded after the last group.
                    while (this._templateIds.Count % MaxPerLine != 0)
                    {
                        this._templateIds.Add(-1);
                    }
                    // Add would throw on a repeated key, but types holds each Type only once.
                    this._showTitleIndexDic.Add(types[i], this._templateIds.Count);
                    this._templateIds.AddRange(typeTemplateIds[types[i]]);
                }
                this.InitUIWrapContent();
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.CombinePath("UI/Element", "IdiomXianYouTuJianElementView");
            }

            public override int ElementCount()
            {
                return this._templateIds.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // Ignores a null object or an index outside the flattened list.
                if (null == go || elementIndex < 0 || elementIndex >= this.ElementCount())
                {
                    return;
                }
                AutoInjectUI.TouchAutoInjectUI<IdiomXianYouTuJianElementView>(go).Refresh(this._templateIds[elementIndex], this._showTitleIndexDic, MaxPerLine, elementIndex);
            }
        }
    }
}
