// Stand-in for UnityEngine.Material (the engine is not here): a named asset, no shader.
namespace UnityEngine
{
    public class Material : Object
    {
        internal Material(string name)
        {
            this.name = name;
        }

        internal override Object CloneAsset()
        {
            return new Material(this.name);
        }
    }
}
