using System.Collections;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Runs coroutines on the entry object, for code that is not a MonoBehaviour (models, commands).
    /// </summary>
    public static class ContextEntranceUtils
    {
        /// <summary>
        /// The first real screen (the main screen) is showing, so the startup shell can be destroyed.
        /// </summary>
        public static bool CanShellDestory { get; set; }

        public static Coroutine StaticStartCoroutine(IEnumerator routine)
        {
            if (ContextEntrance.Instance == null)
            {
                LogManager.LogError("ContextEntranceUtils: no ContextEntrance to run the coroutine");
                return null;
            }
            return ContextEntrance.Instance.StartCoroutine(routine);
        }

        public static void StaticStopCoroutine(IEnumerator routine)
        {
            if (ContextEntrance.Instance == null || routine == null)
            {
                return;
            }
            ContextEntrance.Instance.StopCoroutine(routine);
        }
    }
}
