/*
 * Moves its object vertically in local space. On start the object descends and settles at y 367,
 * and Roket_Up_Start then sends it upward with a speed that grows every frame.
 */
using UnityEngine;

public class Map_Roket : MonoBehaviour
{
    private bool _move;
    private float _speed;
    // Start is called before the first frame update
    void Start()
    {
        _move = true;
        // Negative speed means descent. At 60 frames per second the first frame moves about 4.2
        // units, and the 0.99 factor shrinks the speed each frame.
        _speed = -250f;
    }

    // Update is called once per frame
    void Update()
    {
        roket_up();
    }

    public void Roket_Up_Start()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE3");
        _move = true;
        _speed = 5f;
    }

    private void roket_up()
    {
        if (_move)
        {
            var posy = gameObject.transform.localPosition.y + _speed * Time.deltaTime;
            if (_speed < 0)
            {
                // When the next position would go below 367, it is clamped there and movement
                // stops.
                if (posy < 367)
                {
                    posy = 367;
                    _move = false;
                }
                else
                {
                    _speed *= 0.99f;
                }

            }
            else
            {
                // Upward speed grows by 10 percent per frame with no stop: about 13 after 10
                // frames and about 587 after 50.
                _speed *= 1.1f;
            }

            gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x, posy);
        }
    }
}
