/*
 * Art-side values that other scripts read: the day-to-night progress, 0..1, is the debug blend of the scene's
 * EnvironmentManager, 0 when there is none.
 */
using UnityEngine;

namespace Undying.Service {
    public static class ArtService {
        public static float GetDayNightProgress() {
            var environment = Object.FindObjectOfType<EnvironmentManager>();
            return environment ? environment.debug : 0;
        }
    }
}
