using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Input device: the pointer's screen position.
    /// </summary>
    public class InputDevice
    {
        private static InputDevice _instance;

        public static InputDevice Instance
        {
            get { return _instance ?? (_instance = new InputDevice()); }
        }

        public Vector2 GetPosition()
        {
            // Input.mousePosition is a Vector3 in pixels; the Vector2 conversion drops z.
            return Input.mousePosition;
        }
    }
}
