namespace com.bribevex.Common
{
    using System;

    /// <summary>
    /// 回包公共部分: errorCode 为 0 表示成功
    /// </summary>
    [Serializable]
    public class ActivityGCBase
    {
        public int errorCode;
    }
}
