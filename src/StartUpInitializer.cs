/*
 * When the game loads, loads the ToonData and BloodProfile assets from Resources and calls
 * Initialize on each; a missing asset is skipped without error.
 */
using UnityEngine;

public static class StartUpInitializer {
    /// <summary>
    /// Runs once on its own after the first scene loads, with no scene object needed.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    static void Initialize() {
        GetToonData()?.Initialize();
        GetBloodProfile()?.Initialize();
    }

    static BloodProfile GetBloodProfile() {
        var profile = (BloodProfile)Resources.Load("BloodProfile",typeof(BloodProfile));
        if (profile == null) {
            return null;
        }

        Debug.Log( "Initialize Blood Profile" );
        return profile;

    }

    static ToonData GetToonData() {
        var profile = (ToonData)Resources.Load( "ToonData", typeof( ToonData ) );
        if (profile == null) {
            return null;
        }

        Debug.Log("Initialize Toon Data");
        return profile;

    }
}
