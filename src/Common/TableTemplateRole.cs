using System;
using System.Collections.Generic;
using com.bribevex.Context.Game.Idiom;

namespace com.bribevex.Common
{
    /// <summary>
    /// 养成表 Role：主角（PLAYER）、房子（HOME）的等级和寻仙（TANKE_CARD）次数，
    /// 通关 FinishLevel 关后可以提升到 Level。FinishLevel 为 0 的是初始等级。
    /// YangChengType 列写 IdiomYangChengType 的名字。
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

        private static Dictionary<int, TableTemplateRole> _roleLevelTemplates;
        private static Dictionary<int, TableTemplateRole> _roleFinishLevelTemplates;
        private static Dictionary<IdiomYangChengType, List<TableTemplateRole>> _roleTemplates;

        public IdiomYangChengType Type
        {
            get
            {
                IdiomYangChengType type;
                return Enum.TryParse(YangChengType, out type) ? type : IdiomYangChengType.INVALID;
            }
        }

        /// <summary>
        /// 主角等级 -> 行。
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
        /// 通关数 -> 行，只含 FinishLevel 大于 0 的行，按 FinishLevel 从小到大加入。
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
        /// 类型 -> 该类型的行，按表的顺序。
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
                if (type == IdiomYangChengType.PLAYER && !roleLevelTemplates.ContainsKey(row.Level))
                {
                    roleLevelTemplates.Add(row.Level, row);
                }
                if (row.FinishLevel > 0)
                {
                    finishLevelRows.Add(row);
                }
            });
            finishLevelRows.Sort((a, b) => a.FinishLevel.CompareTo(b.FinishLevel));
            var roleFinishLevelTemplates = new Dictionary<int, TableTemplateRole>();
            foreach (TableTemplateRole row in finishLevelRows)
            {
                if (!roleFinishLevelTemplates.ContainsKey(row.FinishLevel))
                {
                    roleFinishLevelTemplates.Add(row.FinishLevel, row);
                }
            }
            _roleLevelTemplates = roleLevelTemplates;
            _roleFinishLevelTemplates = roleFinishLevelTemplates;
            _roleTemplates = roleTemplates;
        }
    }
}
