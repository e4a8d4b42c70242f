// Stand-in for UnityEngine.Material (the engine is not here): shader, colour and named properties kept as values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            this.name = shader == null ? "" : shader.name;
        }

        public Material(Material source)
        {
            this.shader = source.shader;
            this.name = source.name;
            this.properties = new Dictionary<string, object>(source.properties);
        }

        public Shader shader { get; set; }

        public Texture mainTexture
        {
            get { return this.GetTexture("_MainTex"); }
            set { this.SetTexture("_MainTex", value); }
        }

        public Color color
        {
            get { return this.GetColor("_Color"); }
            set { this.SetColor("_Color", value); }
        }

        public int renderQueue { get; set; } = -1;

        public bool HasProperty(string name)
        {
            return this.properties.ContainsKey(name);
        }

        public void SetFloat(string name, float value) { this.properties[name] = value; }
        public float GetFloat(string name) { return this.properties.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetInt(string name, int value) { this.properties[name] = (float)value; }
        public int GetInt(string name) { return (int)this.GetFloat(name); }
        public void SetColor(string name, Color value) { this.properties[name] = value; }
        public Color GetColor(string name) { return this.properties.TryGetValue(name, out object v) && v is Color c ? c : Color.white; }
        public void SetVector(string name, Vector4 value) { this.properties[name] = value; }
        public Vector4 GetVector(string name) { return this.properties.TryGetValue(name, out object v) && v is Vector4 c ? c : Vector4.zero; }
        public void SetTexture(string name, Texture value) { this.properties[name] = value; }
        public Texture GetTexture(string name) { return this.properties.TryGetValue(name, out object v) ? v as Texture : null; }

        public void EnableKeyword(string keyword) { this.properties["#" + keyword] = true; }
        public void DisableKeyword(string keyword) { this.properties.Remove("#" + keyword); }
        public bool IsKeywordEnabled(string keyword) { return this.properties.ContainsKey("#" + keyword); }

        internal override Object CloneAsset()
        {
            return new Material(this);
        }
    }
}
