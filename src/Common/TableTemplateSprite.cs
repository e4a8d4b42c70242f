/*
 * Answers whether an image name appears in the Sprite table, using a set of names built on the
 * first call.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// Atlas table Sprite: lists the existing image names.
    /// </summary>
    [Serializable]
    public class TableTemplateSprite
    {
        public int TemplateId;
        public string Name;

        private static HashSet<string> _names;

        public static bool IsExist(string name)
        {
            if (_names == null)
            {
                var names = new HashSet<string>();
                // Duplicate names collapse into one entry, and lookups are case-sensitive because
                // the HashSet uses the default string comparer.
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateSprite>(row => names.Add(row.Name));
                _names = names;
            }
            return _names.Contains(name);
        }
    }
}
