using UnityEngine;

/// <summary>
/// Sits on the object named "decider": every tube adds itself to nooftesttudes and counts in
/// noofoktesttude while it is empty or solved; when the two match, the level-complete panel shows.
/// </summary>
public class checking : MonoBehaviour
{
    public int nooftesttudes;
    public int noofoktesttude;
    public GameObject levelcomplete;

    public void check()
    {
        if (noofoktesttude == nooftesttudes)
        {
            levelcomplete.SetActive(true);
        }
    }
}
