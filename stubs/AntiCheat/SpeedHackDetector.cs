// Stands in for Anti-Cheat Toolkit's SpeedHackDetector: detection starts and never reports (game time is simulated here).
using System;

namespace CodeStage.AntiCheat.Detectors
{
    public class SpeedHackDetector
    {
        // The clock here is the stand-in engine's own simulated time, which cannot be sped up from
        // outside, so the callback is never called.
        public static void StartDetection(Action callback)
        {
        }
    }
}
