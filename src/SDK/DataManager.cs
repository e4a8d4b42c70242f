/*
 * Every lookup goes through GetTable, which works out the table name and, on first use, has
 * LoadTable read and parse the file before caching the result by name. Each table keeps its rows
 * twice: a list in file order for line access, last row and iteration, and a dictionary keyed by
 * the TemplateId field for id access. A missing or unparsable file is cached as an empty table, so
 * it is not read again, and lookups on it return null or a count of zero.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Table data. Each table is read on first use from Resources/Table/&lt;table name&gt;.json,
    /// where the table name is the class name without "TableTemplate" and the file holds {"rows":[...]}; rows keep file order
    /// and are indexed by TemplateId.
    /// </summary>
    public class DataManager
    {
        private const string TablePath = "Table/";
        private const string ClassPrefix = "TableTemplate";

        /// <summary>
        /// JsonUtility fills fields by name, so this field must stay named rows to match the file's
        /// shape.
        /// </summary>
        [Serializable]
        private class TableRows<T>
        {
            public List<T> rows = new List<T>();
        }

        private class Table
        {
            public readonly List<object> Rows = new List<object>();
            /// <summary>
            /// When a TemplateId repeats, the later row stays in Rows but only the first is indexed
            /// here.
            /// </summary>
            public readonly Dictionary<int, object> RowsById = new Dictionary<int, object>();
        }

        private readonly Dictionary<string, Table> _tables = new Dictionary<string, Table>();

        public T GetTableData<T>(int id, string tableName = null) where T : class
        {
            object row;
            if (GetTable<T>(tableName).RowsById.TryGetValue(id, out row))
            {
                return (T)row;
            }
            return null;
        }

        public T GetTableDataByLine<T>(int line, string tableName) where T : class
        {
            Table table = GetTable<T>(tableName);
            if (line < 0 || line >= table.Rows.Count)
            {
                return null;
            }
            return (T)table.Rows[line];
        }

        public T GetTableLastData<T>() where T : class
        {
            Table table = GetTable<T>(null);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            return (T)table.Rows[table.Rows.Count - 1];
        }

        public int GetTableRowCount<T>(string tableName = null) where T : class
        {
            return GetTable<T>(tableName).Rows.Count;
        }

        public bool IsTableContainsRow<T>(int id) where T : class
        {
            return GetTable<T>(null).RowsById.ContainsKey(id);
        }

        /// <summary>
        /// Walks rows in file order; stops when isBreak returns true after a row.
        /// </summary>
        public void TableTemplatesForeach<T>(Action<T> action, Func<T, bool> isBreak = null) where T : class
        {
            List<object> rows = GetTable<T>(null).Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                T row = (T)rows[i];
                action(row);
                if (isBreak != null && isBreak(row))
                {
                    break;
                }
            }
        }

        private Table GetTable<T>(string tableName) where T : class
        {
            string name = tableName;
            if (string.IsNullOrEmpty(name))
            {
                // With no explicit name the class name is used; for example, TableTemplateItem
                // reads Table/Item, and a class without the prefix keeps its full name.
                name = typeof(T).Name;
                if (name.StartsWith(ClassPrefix))
                {
                    name = name.Substring(ClassPrefix.Length);
                }
            }
            Table table;
            if (!_tables.TryGetValue(name, out table))
            {
                table = LoadTable<T>(name);
                // The table is cached even when empty, so later calls reuse it instead of
                // reloading.
                _tables.Add(name, table);
            }
            return table;
        }

        private Table LoadTable<T>(string name) where T : class
        {
            Table table = new Table();
            TextAsset textAsset = Resources.Load<TextAsset>(TablePath + name);
            if (textAsset == null)
            {
                LogManager.LogError("table not found: " + TablePath + name);
                return table;
            }
            TableRows<T> tableRows = JsonUtility.FromJson<TableRows<T>>(textAsset.text);
            if (tableRows == null || tableRows.rows == null)
            {
                return table;
            }
            // Only a public field named TemplateId is found; without one, rows are listed but none
            // can be found by id.
            FieldInfo idField = typeof(T).GetField("TemplateId");
            foreach (T row in tableRows.rows)
            {
                table.Rows.Add(row);
                if (idField == null)
                {
                    continue;
                }
                // The unboxing cast needs the field to be an int; any other field type throws
                // here.
                int id = (int)idField.GetValue(row);
                if (table.RowsById.ContainsKey(id))
                {
                    LogManager.LogError("table " + name + " repeated id: ", id);
                    continue;
                }
                table.RowsById.Add(id, row);
            }
            return table;
        }
    }
}
