// Stands in for Unity's Animator: records states and parameters, and sends the animation events the start registers.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Avatar : Object { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        sealed class AnimationEvent { public float after; public string message; }
        static readonly Dictionary<string, List<AnimationEvent>> events = new Dictionary<string, List<AnimationEvent>>();

        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        string state = "";
        float stateStart;
        int playSerial;

        public Avatar avatar { get; set; }
        public float speed { get; set; } = 1;
        /// <summary>The state the Animator enters when its object becomes active (the scene's default state).</summary>
        public string defaultState { get; set; }

        /// <summary>An animation event: when a state plays, or a trigger or bool parameter is set, after so many seconds the message goes to the Animator's object.</summary>
        public static void RegisterEvent(string stateOrParameter, float after, string message)
        {
            if (!events.TryGetValue(stateOrParameter, out var list)) events[stateOrParameter] = list = new List<AnimationEvent>();
            if (!list.Exists(e => e.message == message)) list.Add(new AnimationEvent { after = after, message = message });
        }

        void OnEnable()
        {
            if (!string.IsNullOrEmpty(defaultState)) Play(defaultState, 0, 0);
        }

        public void Play(string stateName) { Play(stateName, -1, 0); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            stateStart = Time.time - normalizedTime * Length(stateName);
            int serial = ++playSerial;
            Fire(stateName, () => serial == playSerial);
        }
        // A trigger enters its state afresh, as Play does: the events of the state it leaves are dropped. A trigger with no
        // events of its own leaves them (the enemy's "judao" is set every frame in boss scenes, playercontrol.cs:384).
        public void SetTrigger(string name)
        {
            if (!events.ContainsKey(name)) return;
            int serial = ++playSerial;
            Fire(name, () => serial == playSerial);
        }
        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out bool was);
            bools[name] = value;
            if (value && !was) Fire(name, () => bools[name]);
        }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
        public void SetLayerWeight(int layerIndex, float weight) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float len = Length(state);
            return new AnimatorStateInfo { state = state, length = len, normalizedTime = (Time.time - stateStart) / len };
        }

        static float Length(string stateName)
        {
            float len = 1f;
            if (stateName != null && events.TryGetValue(stateName, out var list)) foreach (var e in list) len = Mathf.Max(len, e.after);
            return len;
        }

        void Fire(string key, System.Func<bool> stillOn)
        {
            if (key == null || !events.TryGetValue(key, out var list)) return;
            foreach (AnimationEvent e in list)
            {
                string message = e.message;
                Engine.Schedule(this, e.after / (speed <= 0 ? 1 : speed), () =>
                {
                    if (stillOn() && gameObject.activeInHierarchy) gameObject.SendMessage(message);
                });
            }
        }
    }
}
