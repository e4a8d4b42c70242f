// Stand-in for UnityEngine.EventSystems.EventSystem (the engine is not here): selection holder; input arrives through Engine.Click.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem currentSystem;
        private GameObject selected;

        public static EventSystem current
        {
            get
            {
                if (currentSystem == null)
                {
                    GameObject go = new GameObject("EventSystem");
                    currentSystem = go.AddComponent<EventSystem>();
                }
                return currentSystem;
            }
            set { currentSystem = value; }
        }

        // the current one without creating it (Engine.Click)
        internal static EventSystem currentOrNull
        {
            get { return currentSystem; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return this.selected; }
        }

        public GameObject firstSelectedGameObject { get; set; }

        public bool sendNavigationEvents { get; set; } = true;

        public int pixelDragThreshold { get; set; } = 10;

        public bool alreadySelecting
        {
            get { return false; }
        }

        protected virtual void Awake()
        {
            if (currentSystem == null)
            {
                currentSystem = this;
            }
        }

        protected virtual void OnDestroy()
        {
            if (currentSystem == this)
            {
                currentSystem = null;
            }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            this.selected = selected;
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            this.selected = selected;
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }
    }
}
