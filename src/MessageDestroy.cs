using UnityEngine;

public class MessageDestroy : MonoBehaviour {



    // error message when no stars to spend. destroyed with mouse click
    void OnMouseDown()
    {
        // Any click on its collider removes the message.
        Destroy(gameObject);
    }
}
