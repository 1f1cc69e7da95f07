/*
 * Put on each object that makes up the play. Pause stops every such object (its other behaviours
 * disabled, its rigidbody held still) and Resume lets each go on as it was. The clock runs on.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pauser : MonoBehaviour
{
    static List<Pauser> targets = new List<Pauser>();

    // 止めたコンポーネント
    List<Behaviour> _pauseBehavs;

    // 止めたRigidbodyの状態
    Rigidbody _rb;
    Vector3 _velocity;
    Vector3 _angularVelocity;
    bool _isKinematic;

    void Awake()
    {
        targets.Add(this);
    }

    public static void Pause()
    {
        targets.RemoveAll(p => p == null);
        foreach (Pauser p in targets)
        {
            p.on_pause();
        }
    }

    public static void Resume()
    {
        targets.RemoveAll(p => p == null);
        foreach (Pauser p in targets)
        {
            p.on_resume();
        }
    }

    void on_pause()
    {
        if (_pauseBehavs != null) return;

        _pauseBehavs = new List<Behaviour>();
        foreach (Behaviour b in GetComponentsInChildren<Behaviour>())
        {
            // 自分のオブジェクトのものだけ
            if (b.gameObject == gameObject && b != this && b.enabled)
            {
                b.enabled = false;
                _pauseBehavs.Add(b);
            }
        }

        _rb = GetComponent<Rigidbody>();
        if (_rb != null)
        {
            _velocity = _rb.velocity;
            _angularVelocity = _rb.angularVelocity;
            _isKinematic = _rb.isKinematic;
            _rb.isKinematic = true;
        }
    }

    void on_resume()
    {
        if (_pauseBehavs == null) return;

        foreach (Behaviour b in _pauseBehavs)
        {
            if (b != null) b.enabled = true;
        }
        _pauseBehavs = null;

        if (_rb != null)
        {
            _rb.isKinematic = _isKinematic;
            _rb.velocity = _velocity;
            _rb.angularVelocity = _angularVelocity;
        }
    }
}
