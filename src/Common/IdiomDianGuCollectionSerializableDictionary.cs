using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 典故收集字典（成语模板 id -> 收集数据）。JsonUtility 不存字典，RoleSetting 存盘时用 ToLists
    /// 拆成键、值两个列表，读档后用 FromLists 拼回。
    /// </summary>
    public class IdiomDianGuCollectionSerializableDictionary : Dictionary<int, RoleSetting.IdiomDianGuData>
    {
        internal void ToLists(List<int> keys, List<RoleSetting.IdiomDianGuData> values)
        {
            keys.Clear();
            values.Clear();
            foreach (var pair in this)
            {
                keys.Add(pair.Key);
                values.Add(pair.Value);
            }
        }

        internal void FromLists(List<int> keys, List<RoleSetting.IdiomDianGuData> values)
        {
            this.Clear();
            if (keys == null || values == null)
            {
                return;
            }

            for (int i = 0; i < keys.Count && i < values.Count; i++)
            {
                if (values[i] != null)
                {
                    this[keys[i]] = values[i];
                }
            }
        }
    }
}
