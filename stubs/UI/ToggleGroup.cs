/*
 * Stands in for the UI kit's ToggleGroup: the toggles registered in it, of which at most one is on.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class ToggleGroup : Behaviour
    {
        List<Toggle> _toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles()
        {
            return _toggles.Where(t => t != null && t.group == this && t.isOn);
        }

        internal void Register(Toggle toggle)
        {
            if (!_toggles.Contains(toggle))
            {
                _toggles.Add(toggle);
            }
        }

        internal void TurnOthersOff(Toggle toggle)
        {
            foreach (Toggle t in _toggles)
            {
                if (t != toggle && t != null && t.group == this)
                {
                    t.isOn = false;
                }
            }
        }
    }
}
