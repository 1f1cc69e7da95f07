/*
 * Stands in for the iTween tween plug-in: MoveTo, MoveBy, RotateBy and ScaleTo each add an iTween
 * to the target that moves it over the frames (Time.deltaTime) and removes itself when done.
 * Keys in any case: x/y/z, path, time (1 s; ScaleTo takes speed, units a second, instead), delay,
 * easetype ("linear", any other a plain ease), looptype ("pingPong": back and forth for ever),
 * oncomplete / oncompletetarget; others ignored.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { MoveTo, MoveBy, RotateBy, ScaleTo }

    Kind _kind;
    Hashtable _args;
    float _time = 1f;
    float _delay;
    bool _linear;
    bool _pingPong;
    string _onComplete;
    GameObject _onCompleteTarget;

    bool _begun;
    float _clock;
    Vector3 _from, _to;
    Quaternion _fromRotation;
    Vector3[] _points;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }

    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }

    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleTo); }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        Hashtable keys = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            keys[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }

        iTween tween = target.AddComponent<iTween>();
        tween._kind = kind;
        tween._args = keys;
        if (keys["time"] != null) tween._time = Convert.ToSingle(keys["time"]);
        if (keys["delay"] != null) tween._delay = Convert.ToSingle(keys["delay"]);
        tween._linear = "linear".Equals(keys["easetype"] as string, StringComparison.OrdinalIgnoreCase);
        tween._pingPong = "pingPong".Equals(keys["looptype"] as string, StringComparison.OrdinalIgnoreCase);
        tween._onComplete = keys["oncomplete"] as string;
        tween._onCompleteTarget = (keys["oncompletetarget"] as GameObject) ?? target;
    }

    void Update()
    {
        if (!_begun)
        {
            _delay -= Time.deltaTime;
            if (_delay > 0f)
            {
                return;
            }
            _begun = true;
            Begin();
        }

        _clock += Time.deltaTime;
        if (_pingPong && _time > 0f)
        {
            float phase = (_clock / _time) % 2f;
            Apply(phase <= 1f ? phase : 2f - phase);
            return;
        }
        if (_time > 0f && _clock < _time)
        {
            Apply(_clock / _time);
            return;
        }

        Apply(1f);
        if (_onComplete != null && _onCompleteTarget != null)
        {
            _onCompleteTarget.SendMessage(_onComplete, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(this);
    }

    // Takes the start values when the delay is over, as the plug-in does.
    void Begin()
    {
        switch (_kind)
        {
            case Kind.MoveTo:
                _from = transform.position;
                Vector3[] path = _args["path"] as Vector3[];
                if (path != null)
                {
                    _points = new Vector3[path.Length + 1];
                    _points[0] = _from;
                    path.CopyTo(_points, 1);
                }
                _to = Axes(_from);
                break;
            case Kind.MoveBy:
                _from = transform.localPosition;
                _to = _from + Axes(Vector3.zero);
                break;
            case Kind.RotateBy:
                _to = Axes(Vector3.zero) * 360f;
                _fromRotation = transform.localRotation;
                break;
            case Kind.ScaleTo:
                _from = transform.localScale;
                _to = Axes(_from);
                // Speed is read only for ScaleTo here; the plug-in also takes speed in place of
                // time for its moves and rotations.
                if (_args["speed"] != null) _time = Vector3.Distance(_from, _to) / Convert.ToSingle(_args["speed"]);
                break;
        }
    }

    void Apply(float t)
    {
        if (!_linear)
        {
            // Every ease type but linear gets this one smoothstep curve, so 0.5 stays 0.5 and 0.25
            // becomes 0.15625; the plug-in gives each ease type its own curve.
            t = t * t * (3f - 2f * t);
        }
        switch (_kind)
        {
            case Kind.MoveTo:
                // A path is followed along straight pieces between its points; the plug-in's
                // MoveTo with a path moves along a curve through them.
                transform.position = _points != null ? OnPath(t) : Vector3.Lerp(_from, _to, t);
                break;
            case Kind.MoveBy:
                transform.localPosition = Vector3.Lerp(_from, _to, t);
                break;
            case Kind.RotateBy:
                transform.localRotation = _fromRotation * Quaternion.Euler(_to * t);
                break;
            case Kind.ScaleTo:
                transform.localScale = Vector3.Lerp(_from, _to, t);
                break;
        }
    }

    // The point at fraction t of the way along the path's straight pieces, by length.
    Vector3 OnPath(float t)
    {
        float total = 0f;
        for (int i = 1; i < _points.Length; i++)
        {
            total += Vector3.Distance(_points[i - 1], _points[i]);
        }
        float left = t * total;
        for (int i = 1; i < _points.Length; i++)
        {
            float piece = Vector3.Distance(_points[i - 1], _points[i]);
            if (piece > 0f && left <= piece)
            {
                return Vector3.Lerp(_points[i - 1], _points[i], left / piece);
            }
            left -= piece;
        }
        return _points[_points.Length - 1];
    }

    // The given values with the x/y/z keys that are set put in their place.
    Vector3 Axes(Vector3 v)
    {
        if (_args["x"] != null) v.x = Convert.ToSingle(_args["x"]);
        if (_args["y"] != null) v.y = Convert.ToSingle(_args["y"]);
        if (_args["z"] != null) v.z = Convert.ToSingle(_args["z"]);
        return v;
    }
}
