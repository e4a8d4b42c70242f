// Stand-in for UnityEngine.WaitForFixedUpdate (the engine is not here): no physics, resumes next frame.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
