// Stand-in for UnityEngine.UI.ToggleGroup (the engine is not here): at most one toggle on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool m_AllowSwitchOff;
        private readonly List<Toggle> toggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return this.m_AllowSwitchOff; }
            set { this.m_AllowSwitchOff = value; }
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!this.toggles.Contains(toggle))
            {
                this.toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            this.toggles.Remove(toggle);
        }

        public void NotifyToggleOn(Toggle toggle)
        {
            this.NotifyToggleOn(toggle, true);
        }

        public void NotifyToggleOn(Toggle toggle, bool sendCallback)
        {
            foreach (Toggle other in this.toggles.ToArray())
            {
                if (other != toggle)
                {
                    if (sendCallback)
                    {
                        other.isOn = false;
                    }
                    else
                    {
                        other.SetIsOnWithoutNotify(false);
                    }
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return this.toggles.Any(t => t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return this.toggles.Where(t => t.isOn);
        }

        public void SetAllTogglesOff()
        {
            foreach (Toggle t in this.toggles.ToArray())
            {
                t.isOn = false;
            }
        }
    }
}
