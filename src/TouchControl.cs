using UnityEngine;

/// <summary>
/// Static flags rebuilt each Update from the current touches; scripts reading them earlier in a
/// frame see the previous frame's.
/// </summary>
public class TouchControl : MonoBehaviour
{

    public static bool pressingUp;
    public static bool pressingDown;
    public static bool pressingLeft;
    public static bool pressingRight;
    public static bool pressingAction;

    // store raycast info
    private RaycastHit hit;
    private Ray ray;
    /// <summary>
    /// Only colliders on layer 5 count as buttons.
    /// </summary>
    private LayerMask layerMask = 1 << 5;

    void Start()
    {
        if (Options.leftHandControl == 1)
        {
            // Left-handed layout puts the action group at the left edge and movement at the right.
            transform.FindChild("ControlAction").localPosition = new Vector3(-6.2f, -3f, 0.4f);
            transform.FindChild("ControlMove").localPosition = new Vector3(5f, -3f, 0.4f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // reset control bools before we poll
        pressingUp = false;
        pressingDown = false;
        pressingLeft = false;
        pressingRight = false;
        pressingAction = false;

        //cycle through with each touch
        for (int x = 0; x < Input.touchCount; x++)
        {
            // raycast out from our touch up 50 steps and see if hit a touch button
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.touches[x].position), out hit, 50, layerMask))
            {
                //return the name of the game object hit by the ray
                switch (hit.transform.name)
                {
                    // Names must match the button objects exactly; several touches can set several
                    // flags in one frame.
                    case "ControlUp":
                        pressingUp = true;
                        break;
                    case "ControlDown":
                        pressingDown = true;
                        break;
                    case "ControlLeft":
                        pressingLeft = true;
                        break;
                    case "ControlRight":
                        pressingRight = true;
                        break;
                    // The jump button sets pressingAction rather than a separate jump flag.
                    case "ControlJump":
                        //player cant jump again when in air till land, so only detect button press on action button if on the ground
                        if (Fuzzle.canJump)
                        {
                            pressingAction = true;
                        }
                        break;
                }
            }
        }
    }
}
