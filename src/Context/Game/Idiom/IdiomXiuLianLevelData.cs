/*
 * Holds one level's entries. ToJson writes the level to its own JSON file, and GetIdiomXiuLianData
 * finds an entry by its idiom.
 */
using com.bribevex.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    [Serializable]
    public class IdiomXiuLianLevelData
    {
        public int Level;
        public List<IdiomXiuLianData> IdiomDatas = new List<IdiomXiuLianData>();

        public void ToJson()
        {
            // The file name follows the level, so level 3 gives idiomXiuLian3.json. JsonUtility
            // skips the [NonSerialized] runtime fields of each entry.
            FileUtils.WriteAllText(PathUtils.CombinePath(PathUtils.IdiomXiuLianFolderPath,
                                                         "idiomXiuLian" + this.Level + ".json"), UnityEngine.JsonUtility.ToJson(this));
        }


        public IdiomXiuLianData GetIdiomXiuLianData(string idiom)
        {
            for (int i = 0; i < IdiomDatas.Count; i++)
            {
                // A linear scan returns the first match, or null when none matches.
                if (IdiomDatas[i].Idiom.Equals(idiom))
                {
                    return IdiomDatas[i];
                }
            }
            return null;
        }
    }
}
