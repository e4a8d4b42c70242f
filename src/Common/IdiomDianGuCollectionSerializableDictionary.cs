using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// Allusion collection dictionary (idiom template id -> collection data). JsonUtility does not save dictionaries, so RoleSetting uses ToLists
    /// to split it into key and value lists when saving, and FromLists to join them after loading.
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
