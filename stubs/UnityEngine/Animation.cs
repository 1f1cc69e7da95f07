/*
 * Stands in for the engine's animation: an Animator keeps its controller and the integer
 * parameters the scripts set; nothing is animated.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        [System.NonSerialized]
        Dictionary<string, int> _integers;

        public void SetInteger(string name, int value)
        {
            if (_integers == null) _integers = new Dictionary<string, int>();
            _integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return _integers != null && _integers.TryGetValue(name, out value) ? value : 0;
        }
    }
}
