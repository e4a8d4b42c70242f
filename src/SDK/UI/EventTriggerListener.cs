/*
 * Forwards pointer click, down and drag events on its GameObject to delegates that views assign.
 * Each override runs the EventTrigger base handling first, so triggers set up on the component
 * still fire, and then calls its delegate only when one is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Button event listener: pointer click / down / drag on this object call the delegates set by views.
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        /// <summary>
        /// Passing the source GameObject lets one handler serve several listeners and tell them
        /// apart.
        /// </summary>
        public delegate void PointerDelegate(GameObject go, PointerEventData eventData);

        /// <summary>
        /// Click.
        /// </summary>
        public PointerDelegate OnClickDelegate { get; set; }

        /// <summary>
        /// Pointer down.
        /// </summary>
        public PointerDelegate OnDownDelegate { get; set; }

        /// <summary>
        /// Drag.
        /// </summary>
        public PointerDelegate OnDragDelegate { get; set; }

        public override void OnPointerClick(PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
            if (this.OnClickDelegate != null)
            {
                this.OnClickDelegate(this.gameObject, eventData);
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            if (this.OnDownDelegate != null)
            {
                this.OnDownDelegate(this.gameObject, eventData);
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            if (this.OnDragDelegate != null)
            {
                this.OnDragDelegate(this.gameObject, eventData);
            }
        }
    }
}
