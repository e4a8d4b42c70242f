// Stand-in for UnityEngine.Assertions (the engine is not here): src only imports the namespace, nothing in it is used.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
