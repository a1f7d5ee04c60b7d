using UnityEngine;

public class Portal : MonoBehaviour {

    //store locally
    private Fuzzle fuzzleScript;

    /// <summary>
    /// Remembers the entering Fuzzle; atPortal is held true only while it overlaps this trigger.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();
    }

    void OnTriggerStay(Collider col)
    {
        if (fuzzleScript)
        {
            fuzzleScript.atPortal = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (fuzzleScript)
        {
            fuzzleScript.atPortal = false;
        }
    }
}
