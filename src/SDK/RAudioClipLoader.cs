using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Loads audio clips.
    /// </summary>
    public class RAudioClipLoader : RSimpleResourceLoader<RAudioClipLoader, AudioClip>
    {
    }
}
