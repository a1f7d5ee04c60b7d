using UnityEngine;

public class MovingPlatform : MonoBehaviour {
	
	public enum Type {Vertical, Horizontal}
    public Type type;

    //stored internally
    private Transform myTransform;
    private float pauseMovement;
    public Vector3 speed;

    // store whether to change movement direction when random choosen (sign we need to mutiply our move direction by)
    public int direction = 1;

    // get the map collsion layer
    private LayerMask solidLayer = 1 << 10;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;

        // choose a random start direction
        direction = Random.Range(0, 2);

        // so we get -1 as an option
        if (direction == 0)
        {
            // Integer Random.Range excludes its max, so only 0 or 1 come back; 0 is turned into
            // -1.
            direction = -1;
        }
    }

    /// <summary>
    /// Sets speed from direction, flips at level bounds or when a solid is ahead, then moves unless
    /// paused.
    /// </summary>
    void Update()
    {
        // are we moving up or right?
        if (direction == 1)
        {
            // moving object vertically?
            if (type == Type.Vertical)
            {
                // Speed is a per-frame step, not per second: 0.01 units each Update whatever the
                // frame time.
                speed.y = 0.01f;

                // has the object moved too far?
                if (myTransform.position.y >= LevelSize.height - 1)
                {
                    // The top limit sits one unit under LevelSize.height, unlike the bottom limit
                    // of -height.
                    ChangeDirection();
                }
            }
            else
            {
                speed.x = 0.01f;

                // has the object moved too far?
                if (myTransform.position.x >= LevelSize.width)
                {
                    ChangeDirection();
                }
            }
        }
        else
        {
            // moving down or left?
            if (type == Type.Vertical)
            {
                speed.y = -0.01f;

                // has object moved too far?
                if (myTransform.position.y <= -LevelSize.height)
                {
                    ChangeDirection();
                }
            }
            else
            {
                speed.x = -0.01f;

                // has object moved too far?
                if (myTransform.position.x <= -LevelSize.width)
                {
                    ChangeDirection();
                }
            }
        }

        //have we hit an edge when testing left or right stalls
        if (type == Type.Vertical)
        {
            // Starts 0.4 above centre and looks 0.75 along travel, so it reaches 1.15 above when
            // rising but only 0.35 below when falling.
            if (Physics.Raycast(myTransform.position + Vector3.up * 0.4f, Vector3.up * direction, 0.75f, solidLayer))
            {
                ChangeDirection();
            }
        }
        else
        {
            // -Vector3.left points right, so direction 1 casts right and -1 casts left, 0.5 ahead.
            if (Physics.Raycast(myTransform.position, -Vector3.left * direction, 0.5f, solidLayer))
            {
                ChangeDirection();
            }
        }

        if (pauseMovement > 0)
        {
            pauseMovement -= Time.deltaTime;
        }
        else
        {
            myTransform.Translate(speed);
        }
    }

    void ChangeDirection()
    {
        // flip the travel direction over
        direction = -direction;
        // Holds the platform still for 0.75 s; bound and ray checks keep running during the pause.
        pauseMovement = 0.75f;
    }
}
