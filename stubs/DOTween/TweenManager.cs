// Stands in for DOTween's tween manager: keeps the live tweens and advances them once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            Engine.FrameUpdate += Update;
            Engine.Resetting += tweens.Clear;
        }

        public static void Add(Tween t)
        {
            tweens.Add(t);
        }

        // Tweens made during this pass (by a callback) start moving on the next frame.
        private static void Update()
        {
            int count = tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween t = tweens[i];
                if (!t.isActive || !t.isPlaying)
                {
                    continue;
                }
                if (t.IsTargetGone())
                {
                    t.isActive = false;
                    continue;
                }
                try
                {
                    t.Advance(Time.deltaTime);
                }
                catch (Exception e)
                {
                    // A getter or setter that throws (its object is gone) ends its tween.
                    t.isActive = false;
                    Console.Error.WriteLine("DOTween: tween killed after an error: " + e);
                }
            }
            tweens.RemoveAll(t => !t.isActive);
        }
    }
}
