namespace com.bribevex.Common
{
    using System;

    /// <summary>
    /// Common part of a reply: errorCode 0 means success.
    /// </summary>
    [Serializable]
    public class ActivityGCBase
    {
        public int errorCode;
    }
}
