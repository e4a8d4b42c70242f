// Stand-in for UnityEngine.Camera (the engine is not here): an orthographic view whose world origin is the screen centre.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        // one world unit = one screen pixel, as the UI is laid out in pixels
        public float orthographicSize { get; set; } = Screen.height / 2f;

        // world units per pixel: the orthographic size spans half the screen height
        private float Scale
        {
            get { return this.orthographicSize * 2f / Screen.height; }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = this.transform.InverseTransformPoint(position);
            return new Vector3(local.x / this.Scale + Screen.width / 2f, local.y / this.Scale + Screen.height / 2f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3((position.x - Screen.width / 2f) * this.Scale, (position.y - Screen.height / 2f) * this.Scale, position.z);
            return this.transform.TransformPoint(local);
        }
    }
}
