/*
 * Pushes the assigned BloodProfile's values to the global shader properties when this object
 * wakes.
 */
using UnityEngine;



public class BloodProfileInitializer : MonoBehaviour {

    public BloodProfile bloodProfile;

    private void Awake () {
        bloodProfile.Initialize ();
    }
}
