// Stand-in for UnityEngine.Renderer (the engine is not here): holds its material; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] materials = new Material[0];

        public Material material
        {
            get { return this.materials.Length == 0 ? null : this.materials[0]; }
            set { this.materials = value == null ? new Material[0] : new[] { value }; }
        }
    }
}
