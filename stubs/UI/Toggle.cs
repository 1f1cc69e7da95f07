/*
 * Stands in for the UI kit's Toggle: an on/off switch; switching one on turns the others of its
 * group off.
 */
namespace UnityEngine.UI
{
    public class Toggle : Behaviour
    {
        bool _isOn;
        ToggleGroup _group;

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                _isOn = value;
                if (value && _group != null)
                {
                    _group.TurnOthersOff(this);
                }
            }
        }

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                _group = value;
                if (value != null)
                {
                    value.Register(this);
                }
            }
        }
    }
}
