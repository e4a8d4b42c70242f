// Stand-in for UnityEngine.EventSystems.BaseEventData (the engine is not here).
namespace UnityEngine.EventSystems
{
    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem eventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }

        public EventSystem currentInputModule
        {
            get { return this.eventSystem; }
        }

        public GameObject selectedObject
        {
            get { return this.eventSystem == null ? null : this.eventSystem.currentSelectedGameObject; }
            set
            {
                if (this.eventSystem != null)
                {
                    this.eventSystem.SetSelectedGameObject(value);
                }
            }
        }
    }
}
