using UnityEngine;

public class Portal : MonoBehaviour {

    //store locally
    private Fuzzle fuzzleScript;

    /// <summary>
    /// Remembers the entering Fuzzle, and takes it again from each collider that stays or leaves;
    /// atPortal is held true only while it overlaps this trigger.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();
    }

    void OnTriggerStay(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();
        if (fuzzleScript)
        {
            fuzzleScript.atPortal = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();
        if (fuzzleScript)
        {
            fuzzleScript.atPortal = false;
        }
    }
}
