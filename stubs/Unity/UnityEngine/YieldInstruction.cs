// Stand-in for UnityEngine.YieldInstruction (the engine is not here): base of the things a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
