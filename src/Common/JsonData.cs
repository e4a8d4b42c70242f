using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 配置和数据类的共同基类，这些类都经 JsonUtility 从 JSON 读出；自身不带字段。
    /// </summary>
    [Serializable]
    public class JsonData
    {
    }
}
