using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// Scene object that creates the idiom context when it wakes.
    /// </summary>
    public class IdiomRoot : ContextRoot<IdiomRoot, IdiomContext>
    {
        void Awake()
        {
            Context = new IdiomContext(this);
        }
    }
}
