/*
 * Drives each motion component on its own object under J30 and checks its position, rotation,
 * scale, alpha or call count after a set number of frames or seconds. The first test creates
 * twelve movers through Put, along with a fade and two extra movers. It samples them after 6
 * frames, after 30 frames, and after two later waits. The second test covers components that
 * respond to calls, contacts and the pointer. Bars are sized from counts, a tween scales, an enemy
 * closes on a point, and a cannon fires on a press. A hit makes a joint, a drag follows the
 * pointer, and a scene load leaves only the mask.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J30_Motions : Play
{
    // "TYPE F=V ...": an object named TYPE under J30 with that component
    static Transform Put(string line)
    {
        // The whole line follows add, so its first word names both the object and the component;
        // Put("Rotate") makes J30/Rotate carrying a Rotate.
        string type = line.Split(' ')[0];
        Run("new " + type + " J30", "add J30/" + type + " " + line);
        return GameObject.Find("J30/" + type).transform;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Vectors count as equal within 0.01 units; the message shows both.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
    }

    static void Turned(float x, float y, Transform t)
    {
        // The absolute dot product near 1 accepts q and −q as the same turn; the expected rotation
        // always has z 0.
        Assert.True(Mathf.Abs(Quaternion.Dot(Quaternion.Euler(x, y, 0), t.rotation)) > 0.99999f, t.name + " " + t.rotation);
    }

    /// <summary>
    /// Counts each ObjMoveEnd call on its object; the test expects exactly one by frame 30.
    /// </summary>
    class Ends : MonoBehaviour
    {
        public int Count;

        void ObjMoveEnd() { Count++; }
    }

    [Fact]
    public void J30_MotionsMoveTurnScaleAndFadeOnTheirOwn()
    {
        Run("new J30");
        string[] all = { "MoveUpDown _speed=1 _haba=2", "MoveUpDownDestroy _speed=6 _idousakiY=1 _destroy=true", "MoveRightLeft _speed=1 _haba=2",
            "MoveYokogiru _speed=1 _haba=2", "MoveRevolution _rotationY=90", "Item_Move", "idou", "Husen", "MoveBigSmall _loop=true",
            "Rotate", "MoveSample", "RotateSample" };
        // t[i] is the object for all[i]: t[0] MoveUpDown, t[1] MoveUpDownDestroy, t[4]
        // MoveRevolution, t[8] MoveBigSmall, t[10] MoveSample, t[11] RotateSample.
        Transform[] t = all.Select(Put).ToArray();
        Run("new Fade J30", "add J30/Fade Image", "add J30/Fade FadeInOut _imageObj=@J30/Fade _type=Out _fadetime=1 _autoStart=true");
        Image fade = GameObject.Find("J30/Fade").GetComponent<Image>();
        // a pulse of two beats; a mover that stays and reports its end
        Run("new Pulse J30", "add J30/Pulse MoveBigSmall _loop=true _cntMax=2", "new Drop J30",
            "add J30/Drop MoveUpDownDestroy _speed=6 _idousakiY=1 _call_Obj=@J30/Drop");
        Transform pulse = GameObject.Find("J30/Pulse").transform;
        Ends drop = GameObject.Find("J30/Drop").AddComponent<Ends>();

        Run("frames 6");
        // After 6 frames MoveBigSmall has grown 5% per frame: 1.05^6 ≈ 1.340.
        Assert.Equal(1.05f * 1.05f * 1.05f * 1.05f * 1.05f * 1.05f, t[8].localScale.x, 3);
        Run("frames 24");
        // This is 30 frames in all. The movers with speed 1 are 0.5 units out: down for
        // MoveUpDown, left for MoveRightLeft, right for MoveYokogiru.
        Near(new Vector3(0, -0.5f, 0), t[0].localPosition);
        // With _destroy=true the object is gone; Unity's == reports a destroyed object as null.
        Assert.True(t[1] == null);
        Near(new Vector3(-0.5f, 0, 0), t[2].position);
        Near(new Vector3(0.5f, 0, 0), t[3].localPosition);
        // MoveRevolution with _rotationY=90 has turned half of it about y by now.
        Turned(0, 45, t[4]);
        Turned(45, 0, t[5]);
        Near(new Vector3(0, 0, -0.5f), t[6].position);
        Assert.InRange(t[7].localPosition.y, 50f, 100f);
        Assert.InRange(t[7].localPosition.x, -15f, 0f);
        Turned(0, 45, t[9]);
        Assert.InRange(t[10].localPosition.x, 0.01f, 1.99f);
        Assert.InRange(t[11].rotation.w, 0.71f, 0.9999f);
        // Fading out over _fadetime 1, alpha is halfway at 0.5.
        Assert.Equal(0.5f, fade.color.a, 2);
        Assert.True(pulse.localScale.x > 1f);
        // Drop has the same speed and target as t[1] but a _call_Obj, and has reported its end
        // once.
        Assert.Equal(1, drop.Count);
        // Move_End called directly leaves MoveUpDown hidden 0.6 seconds later.
        t[0].GetComponent<MoveUpDown>().Move_End(GameObject.Find("J30"), 1);
        Run("wait 0.6");
        Assert.False(Shown("J30/MoveUpDown"));
        // MoveSample has reached x 2, and the finished fade has hidden its object.
        Assert.Equal(2f, t[10].localPosition.x, 2);
        Assert.False(Shown("J30/Fade"));
        Run("wait 0.3");
        Turned(90, 0, t[11]);
        // With _cntMax=2 the pulse stops after two beats at scale exactly 1.
        Assert.Equal(1f, pulse.localScale.x);
    }

    [Fact]
    public void J30_MotionsAnswerCallsContactsAndThePointer()
    {
        // With SetBar 20 as the full value, SetCnt 10 gives half width 0.5; SetCnt 30 stops at 1.
        Run("new J30", "new Bar J30", "new BarColor J30/Bar", "add J30/Bar Bar", "click J30/Bar SetBar 20", "click J30/Bar SetCnt 10");
        Transform bar = GameObject.Find("J30/Bar/BarColor").transform;
        Assert.Equal(0.5f, bar.localScale.x, 3);
        Run("click J30/Bar SetCnt 30");
        Assert.Equal(1f, bar.localScale.x, 3);

        Run("new UBar J30");
        // The child must be named BarColor and be a RectTransform; its 200 width is the full bar.
        RectTransform ubar = (RectTransform)new GameObject("BarColor", typeof(RectTransform)).transform;
        ubar.sizeDelta = new Vector2(200, 10);
        ubar.parent = GameObject.Find("J30/UBar").transform;
        Run("add J30/UBar uGui_BarMove", "frames 25");
        // The bar keeps its left edge: localPosition.x is (width − 200) / 2, so width 100 gives
        // −50 and later width 40 gives −80.
        Near(new Vector3(100, 10, 0), ubar.sizeDelta);
        Assert.Equal(-50f, ubar.localPosition.x, 3);
        Run("click J30/UBar SetCnt 20", "frames 20");
        Assert.Equal(40f, ubar.sizeDelta.x, 3);
        Assert.Equal(-80f, ubar.localPosition.x, 3);

        Transform scale = Put("iTweenScale_One _start_Scalse=0.5 _end_Scalse=2");
        // Move_Start sets _start_Scalse at once, and the scale reaches _end_Scalse within 1.1
        // seconds.
        scale.GetComponent<iTweenScale_One>().Move_Start(scale.gameObject);
        Assert.Equal(0.5f, scale.localScale.x);
        Run("wait 1.1");
        Assert.Equal(2f, scale.localScale.x, 3);

        Run("new P J30");
        GameObject.Find("J30/P").transform.position = new Vector3(10, 0, 0);
        Transform teki = Put("TekiMangaer _player=@J30/P");
        Run("wait 0.5");
        // Starting 10 units from P, TekiMangaer must come within 6.5 of it in half a second.
        Assert.InRange(Vector3.Distance(teki.position, new Vector3(10, 0, 0)), 0f, 6.5f);

        Run("new Ball J30", "add J30/Ball Rigidbody");
        Put("Cannon prefab=@J30/Ball power=10");
        Run("mouse 375 667 down");
        // The press makes Cannon spawn a clone of Ball as its child, moving at power 10 along z.
        Near(new Vector3(0, 0, 10), GameObject.Find("J30/Cannon/Ball(Clone)").GetComponent<Rigidbody>().velocity);

        Run("new Stick J30", "add J30/Stick Rigidbody", "add J30/Stick StickBall force=5 torque=7", "new Other J30", "add J30/Other Rigidbody",
            "hit J30/Stick J30/Other", "hit J30/Stick J30/Ball");
        // After hits on Other and then on Ball, exactly one joint exists, tied to Other's body
        // with the given break force and torque.
        CharacterJoint joint = Assert.Single(GameObject.Find("J30/Stick").GetComponents<CharacterJoint>());
        Assert.Same(GameObject.Find("J30/Other").GetComponent<Rigidbody>(), joint.connectedBody);
        Assert.Equal(new[] { 5f, 7f }, new[] { joint.breakForce, joint.breakTorque });
        Rigidbody stick = GameObject.Find("J30/Stick").GetComponent<Rigidbody>();
        Assert.False(stick.isKinematic);
        Run("wait 1");
        // The stuck ball becomes kinematic only after a second.
        Assert.True(stick.isKinematic);

        Transform drag = Put("ObjMouseDrag");
        Run("add J30/ObjMouseDrag BoxCollider", "mouse 375 552 down", "mouse 475 552 down");
        // The object follows the pressed pointer 100 pixels right in screen space, 10 units in
        // front of the camera, and keeps world z 0.
        Near(new Vector3(475, 552, 10), Camera.main.WorldToScreenPoint(drag.position));
        Assert.Equal(0f, drag.position.z);

        Put("SampleInfo");
        Run("new Mask", "add Mask CanvasMask", "frames 1", "load Stg_Serect");
        // Loading Stg_Serect removes J30 but keeps the object carrying CanvasMask.
        Assert.True(Shown("Mask"));
        Assert.False(Shown("J30"));
    }
}
