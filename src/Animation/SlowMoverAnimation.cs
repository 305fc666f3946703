/*
 * Moves the object left by speed times deltaTime each frame, passing x to KJMath.SetX, while speed
 * drops by 0.35 per second. Starting at 5, speed reaches the 0.1 cutoff after about 14 seconds,
 * having covered about 35.7 units.
 */
using UnityEngine;

public class SlowMoverAnimation : MonoBehaviour
{
    private float x;
    private float speed = 5;

	private void Update()
    {
        if (speed > 0.1f)
        {
            x -= speed*Time.deltaTime;
            KJMath.SetX(this, x);
            speed -= 0.35f*Time.deltaTime;
        }
        
    }
}
