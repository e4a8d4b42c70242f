/*
 * Builds three cached lookups over the Role table in one pass: by type, by hero level and by
 * levels cleared. Reading any of the three properties first runs Build, which fills all three
 * caches together from DataManager's rows, so later reads reuse them. Rows come through
 * TableTemplatesForeach in table order, and that order decides which row wins when a key repeats.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Context.Game.Idiom;

namespace com.bribevex.Common
{
    /// <summary>
    /// Growth table Role: levels of the hero (PLAYER) and house (HOME) and immortal-seeking (TANKE_CARD) counts;
    /// a row's Level is reached after clearing FinishLevel levels. Rows with FinishLevel 0 are the starting levels.
    /// The YangChengType column holds IdiomYangChengType names.
    /// </summary>
    [Serializable]
    public class TableTemplateRole
    {
        public int TemplateId;
        public string YangChengType;
        public int Level;
        public int FinishLevel;
        public string Name;
        public string ChangJingBg;
        public string PsIcon;
        public string Desc;

        /// <summary>
        /// All three caches are null until Build runs, and Build fills them together.
        /// </summary>
        private static Dictionary<int, TableTemplateRole> _roleLevelTemplates;
        private static Dictionary<int, TableTemplateRole> _roleFinishLevelTemplates;
        private static Dictionary<IdiomYangChengType, List<TableTemplateRole>> _roleTemplates;

        public IdiomYangChengType Type
        {
            get
            {
                IdiomYangChengType type;
                // A YangChengType that is not an IdiomYangChengType name, including null or empty,
                // gives INVALID, so such rows are grouped under INVALID in RoleTemplates.
                return Enum.TryParse(YangChengType, out type) ? type : IdiomYangChengType.INVALID;
            }
        }

        /// <summary>
        /// Hero level -> row.
        /// </summary>
        public static Dictionary<int, TableTemplateRole> RoleLevelTemplates
        {
            get
            {
                if (_roleLevelTemplates == null)
                {
                    Build();
                }
                return _roleLevelTemplates;
            }
        }

        /// <summary>
        /// Levels cleared -> row; only rows with FinishLevel above 0, added in ascending FinishLevel.
        /// </summary>
        public static Dictionary<int, TableTemplateRole> RoleFinishLevelTemplates
        {
            get
            {
                if (_roleFinishLevelTemplates == null)
                {
                    Build();
                }
                return _roleFinishLevelTemplates;
            }
        }

        /// <summary>
        /// Type -> the rows of that type, in table order.
        /// </summary>
        public static Dictionary<IdiomYangChengType, List<TableTemplateRole>> RoleTemplates
        {
            get
            {
                if (_roleTemplates == null)
                {
                    Build();
                }
                return _roleTemplates;
            }
        }

        private static void Build()
        {
            var roleLevelTemplates = new Dictionary<int, TableTemplateRole>();
            var finishLevelRows = new List<TableTemplateRole>();
            var roleTemplates = new Dictionary<IdiomYangChengType, List<TableTemplateRole>>();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateRole>(row =>
            {
                IdiomYangChengType type = row.Type;
                if (!roleTemplates.ContainsKey(type))
                {
                    roleTemplates.Add(type, new List<TableTemplateRole>());
                }
                roleTemplates[type].Add(row);
                // Only PLAYER rows go into the level map, and a repeated Level keeps the first row
                // in table order. For example, two PLAYER rows at Level 3 leave the earlier one.
                if (type == IdiomYangChengType.PLAYER && !roleLevelTemplates.ContainsKey(row.Level))
                {
                    roleLevelTemplates.Add(row.Level, row);
                }
                // Rows of every type are gathered here, not just PLAYER, so HOME and TANKE_CARD
                // rows share the cleared-levels keys with hero rows.
                if (row.FinishLevel > 0)
                {
                    finishLevelRows.Add(row);
                }
            });
            // Sorting makes the insertion order ascending; List.Sort is not stable, so among rows
            // that share a FinishLevel, the row kept below need not be the first in table order.
            finishLevelRows.Sort((a, b) => a.FinishLevel.CompareTo(b.FinishLevel));
            var roleFinishLevelTemplates = new Dictionary<int, TableTemplateRole>();
            foreach (TableTemplateRole row in finishLevelRows)
            {
                if (!roleFinishLevelTemplates.ContainsKey(row.FinishLevel))
                {
                    roleFinishLevelTemplates.Add(row.FinishLevel, row);
                }
            }
            // The static fields are set only after all rows are gathered, so the getters' null
            // checks never see a half-filled map.
            _roleLevelTemplates = roleLevelTemplates;
            _roleFinishLevelTemplates = roleFinishLevelTemplates;
            _roleTemplates = roleTemplates;
        }
    }
}
