/*
 * Reply type that declares no fields beyond those of ActivityGCBase.
 */
using System;

namespace com.bribevex.Common
{
    [Serializable]
    public class GCPhoneAddress : ActivityGCBase
    {
    }
}
