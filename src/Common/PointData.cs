using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 配置里的一个场景点位（旧的战斗配置用作字段类型）。
    /// </summary>
    [Serializable]
    public class PointData
    {
    }
}
