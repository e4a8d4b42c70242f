// Stand-in for UnityEngine.WaitForEndOfFrame (the engine is not here): resumes after LateUpdate of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
