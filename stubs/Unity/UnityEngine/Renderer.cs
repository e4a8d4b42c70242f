// Stand-in for UnityEngine.Renderer (the engine is not here): holds its material; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] materials = new Material[0];

        public bool enabled { get; set; } = true;

        public bool isVisible
        {
            get { return this.enabled && this.gameObject.activeInHierarchy; }
        }

        public int sortingOrder { get; set; }

        public string sortingLayerName { get; set; } = "Default";

        public int sortingLayerID { get; set; }

        public Material material
        {
            get { return this.materials.Length == 0 ? null : this.materials[0]; }
            set { this.materials = value == null ? new Material[0] : new[] { value }; }
        }

        public Material sharedMaterial
        {
            get { return this.material; }
            set { this.material = value; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])this.materials.Clone(); }
            set { this.materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
    }
}
