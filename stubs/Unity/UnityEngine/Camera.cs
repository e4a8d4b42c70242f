// Stand-in for UnityEngine.Camera (the engine is not here): an orthographic view whose world origin is the screen centre.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private static Camera mainCamera;

        /// <summary>The first enabled camera tagged MainCamera; one is created if the scene has none.</summary>
        public static Camera main
        {
            get
            {
                if (mainCamera == null || !mainCamera.isActiveAndEnabled)
                {
                    mainCamera = null;
                    foreach (Camera c in FindObjectsOfType<Camera>())
                    {
                        if (c.CompareTag("MainCamera"))
                        {
                            mainCamera = c;
                            break;
                        }
                    }
                    if (mainCamera == null)
                    {
                        GameObject go = new GameObject("Main Camera");
                        go.tag = "MainCamera";
                        mainCamera = go.AddComponent<Camera>();
                    }
                }
                return mainCamera;
            }
        }

        public bool orthographic { get; set; } = true;

        // one world unit = one screen pixel, as the UI is laid out in pixels
        public float orthographicSize { get; set; } = Screen.height / 2f;

        public float fieldOfView { get; set; } = 60f;

        public Color backgroundColor { get; set; } = Color.black;

        public int cullingMask { get; set; } = -1;

        public float depth { get; set; }

        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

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

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = this.WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            return this.ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
        }
    }
}
