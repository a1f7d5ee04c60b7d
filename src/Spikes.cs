using UnityEngine;

public class Spikes : MonoBehaviour {
	//locally store player component script
    private Fuzzle fuzzleScript;

    /// <summary>
    /// Only a falling player dies, and never while invincibleTime is positive.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();

        // poking the spikes with feet
        if (fuzzleScript && fuzzleScript.speed.y < 0 && fuzzleScript.invincibleTime <= 0)
        {
            fuzzleScript.Kill();
        }
    }
}
