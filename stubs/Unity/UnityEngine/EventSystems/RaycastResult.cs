// Stand-in for UnityEngine.EventSystems.RaycastResult (the engine is not here): what was hit.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public float distance;
        public int index;
        public Vector3 worldPosition;
        public Vector2 screenPosition;

        public bool isValid
        {
            get { return this.gameObject != null; }
        }

        public void Clear()
        {
            this.gameObject = null;
        }
    }
}
