using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 材质加载
    /// </summary>
    public class RMaterialLoader : RSimpleResourceLoader<RMaterialLoader, Material>
    {
    }
}
