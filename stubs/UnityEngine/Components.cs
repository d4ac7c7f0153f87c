// Stands in for part of the Unity engine: the Camera, AudioSource, ParticleSystem and Light components (no drawing, no sound).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private Color mBackgroundColor;
        private float mFieldOfView = 60f;

        // The enabled camera tagged "MainCamera", else the first enabled camera, else null.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera == null || !camera.enabled || !camera.gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                    if (first == null)
                    {
                        first = camera;
                    }
                }
                return first;
            }
        }

        public Color backgroundColor
        {
            get { return mBackgroundColor; }
            set { mBackgroundColor = value; }
        }

        public float fieldOfView
        {
            get { return mFieldOfView; }
            set { mFieldOfView = value; }
        }

        // Nothing is drawn, so screen and world are taken to be the same space.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class AudioSource : Behaviour
    {
        private AudioClip mClip;
        private float mVolume = 1f;
        private bool mPlaying;

        public AudioClip clip
        {
            get { return mClip; }
            set { mClip = value; }
        }

        // 0..1, as in Unity.
        public float volume
        {
            get { return mVolume; }
            set { mVolume = Mathf.Clamp01(value); }
        }

        // No sound is made: a source plays from Play until Stop.
        public bool isPlaying
        {
            get { return mPlaying; }
        }

        public void Play()
        {
            mPlaying = true;
        }

        public void Stop()
        {
            mPlaying = false;
        }
    }

    public class Light : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        private MinMaxGradient mStartColor = new Color(1f, 1f, 1f, 1f);
        private MinMaxCurve mStartSize = 1f;
        private float mDuration = 5f;
        private bool mPlaying;
        private float mPlayTime;

        // A view on the system's settings, as in Unity: setting a member through a copy changes the system.
        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxGradient startColor
            {
                get { return system.mStartColor; }
                set { system.mStartColor = value; }
            }

            public MinMaxCurve startSize
            {
                get { return system.mStartSize; }
                set { system.mStartSize = value; }
            }

            // Seconds one Play lasts (game time); the system does not loop.
            public float duration
            {
                get { return system.mDuration; }
                set { system.mDuration = value; }
            }
        }

        public struct MinMaxGradient
        {
            private Color mColor;

            public MinMaxGradient(Color color)
            {
                mColor = color;
            }

            public Color color
            {
                get { return mColor; }
                set { mColor = value; }
            }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }
        }

        public struct MinMaxCurve
        {
            private float mConstant;

            public MinMaxCurve(float constant)
            {
                mConstant = constant;
            }

            public float constant
            {
                get { return mConstant; }
                set { mConstant = value; }
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        // Stopped until Play, and again once main.duration of game time has passed since, or after Stop.
        public bool isStopped
        {
            get { return !mPlaying || Time.time - mPlayTime >= mDuration; }
        }

        // A system that is still playing goes on; a stopped one starts again.
        public void Play()
        {
            if (!isStopped)
            {
                return;
            }
            mPlaying = true;
            mPlayTime = Time.time;
        }

        public void Stop()
        {
            mPlaying = false;
        }
    }
}
