using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Common base class of config and data classes, which are all read from JSON through JsonUtility; it has no fields itself.
    /// </summary>
    [Serializable]
    public class JsonData
    {
    }
}
