/*
 * Stands in for the Adfurikun rewarded-video SDK: no video is fetched or shown. Once given its
 * source object it reports status 1 (ready) to it on a later frame; playMovieReward prints a device
 * line and then reports 5 (the video ended) and 1 (ready again), each on a later frame. Reports go
 * through SendMessage("MovieRewardCallback", ArrayList { status, network, name }).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    GameObject _srcObj;
    Queue<int> _states = new Queue<int>();
    float _queuedAt;

    public void setMovieRewardSrcObject(GameObject obj)
    {
        _srcObj = obj;
        Report(1);
    }

    public void playMovieReward()
    {
        Engine.Out("[video] play");
        Report(5);
        Report(1);
    }

    void Report(int state)
    {
        _states.Enqueue(state);
        _queuedAt = Time.time;
    }

    // One report a frame, never on the frame it was queued.
    void Update()
    {
        if (_srcObj != null && _states.Count > 0 && Time.time > _queuedAt)
        {
            _queuedAt = Time.time;
            _srcObj.SendMessage("MovieRewardCallback", new ArrayList { _states.Dequeue(), "network", "name" });
        }
    }
}
