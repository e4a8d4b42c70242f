/*
 * Stores a screen's values by integer index; a later SetParam at the same index replaces the
 * earlier value.
 */
using System.Collections.Generic;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// State a screen keeps, stored by index.
    /// </summary>
    public class UIStateKeepParam
    {
        private readonly Dictionary<int, object> _params = new Dictionary<int, object>();

        public void SetParam(int index, object value)
        {
            _params[index] = value;
        }

        public T GetParam<T>(int index, T defaultValue)
        {
            object value;
            // A stored null or a value of another type fails the is check, so the caller's default
            // comes back.
            if (_params.TryGetValue(index, out value) && value is T)
            {
                return (T)value;
            }
            return defaultValue;
        }
    }
}
