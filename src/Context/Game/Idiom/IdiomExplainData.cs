/*
 * Describes each idiom's pinyin, explanation and source, grouped per level. A level's list can be
 * written as encrypted JSON to idiomExplain<Level>.json, or searched for one idiom's entry.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Idiom
{
    [Serializable]
    public class IdiomExplainData : JsonData
    {
        public string Idiom;
        public string PinYin;
        public string Explain;
        public string Source;
        public bool IsExistExplain => !string.IsNullOrEmpty(Explain);

        public string[] PinYins()
        {
            // This splits on single spaces, so consecutive spaces produce empty entries.
            return PinYin.Split(' ');
        }
    }

    [Serializable]
    public class IdiomExplainLevelData
    {
        public int Level;

        public List<IdiomExplainData> IdiomDatas = new List<IdiomExplainData>();

        public void ToJson()
        {
            // The JSON of this level's public fields is encrypted before being written.
            FileUtils.WriteAllText(
                PathUtils.CombinePath(PathUtils.IdiomExplainFolderPath, "idiomExplain" + Level + ".json"),
                EncryptDecipherTool_Encrypt.OnEncryption(UnityEngine.JsonUtility.ToJson(this)));
        }

        public IdiomExplainData GetIdiomExplainData(string idiom)
        {
            for (int i = 0; i < IdiomDatas.Count; i++)
            {
                // The match is an exact, case-sensitive comparison. The first matching entry wins,
                // and null is returned if none match.
                if (IdiomDatas[i].Idiom.Equals(idiom))
                {
                    return IdiomDatas[i];
                }
            }

            return null;
        }
    }
}
