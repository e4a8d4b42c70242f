using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Loads materials.
    /// </summary>
    public class RMaterialLoader : RSimpleResourceLoader<RMaterialLoader, Material>
    {
    }
}
