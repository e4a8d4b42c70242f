using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// A scene point in the config (used as a field type by the old battle config).
    /// </summary>
    [Serializable]
    public class PointData
    {
    }
}
