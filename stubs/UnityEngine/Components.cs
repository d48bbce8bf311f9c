// Stand-in for the Unity engine's built-in components: NavMeshAgent (walks straight, no nav mesh),
// Animator and Animation (states and clips by name, nothing animated), AudioSource (prints what
// would be heard), Camera, MeshRenderer, and the assets Texture and AudioClip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        /// <summary>
        /// angularSpeed is never read, since Tick only moves the position, so the agent never
        /// turns, unlike Unity's agent, which by default rotates toward its path at this rate.
        /// </summary>
        public float angularSpeed = 120f;
        public float stoppingDistance;
        Vector3 destination;
        bool hasDestination, stopped;

        public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }
        public void Stop() { stopped = true; }
        public float remainingDistance { get { return hasDestination ? Vector3.Distance(transform.position, destination) : 0f; } }

        /// <summary>Walks straight toward the destination and stands once within stoppingDistance.</summary>
        internal override void Tick()
        {
            float left = remainingDistance;
            if (!hasDestination || stopped || left < stoppingDistance || left < 1e-4f) return;
            transform.position += (destination - transform.position).normalized * Math.Min(speed * Time.deltaTime, left);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    public sealed class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, float> speeds = new Dictionary<string, float>();
        string state = "";

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }

        /// <summary>Eases the parameter toward value over dampTime.</summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            speeds.TryGetValue(name, out float velocity);
            floats[name] = Mathf.SmoothDamp(GetFloat(name), value, ref velocity, dampTime, deltaTime);
            speeds[name] = velocity;
        }

        public void Play(string stateName) { state = stateName; }
        /// <summary>
        /// layerIndex is ignored and the one state set by Play is reported for every layer, unlike
        /// Unity, which keeps a current state per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public sealed class Animation : Behaviour
    {
        string playing;
        public bool isPlaying { get { return playing != null; } }
        /// <summary>
        /// Once set, playing is never cleared, so isPlaying stays true after the clip would have
        /// ended, unlike Unity, where a clip that does not loop stops.
        /// </summary>
        public void Play(string animation) { playing = animation; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        bool playing;
        float played;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            played = 0f;
            Console.WriteLine("[audio] " + name + " plays " + (clip ? clip.name : "nothing"));
        }

        public void Stop()
        {
            if (!playing) return;
            playing = false;
            Console.WriteLine("[audio] " + name + " stops " + (clip ? clip.name : "nothing"));
        }

        /// <summary>A clip ends after its length, in real time, unless it loops.</summary>
        internal override void Tick()
        {
            if (!playing || loop) return;
            played += 0.02f * pitch;
            if (!clip || played >= clip.length) playing = false;
        }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) if (go.camera) return go.camera;
                return null;
            }
        }

        /// <summary>The ray from the camera through a point of its view (0..1 on each axis).</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * tan * Screen.width / Screen.height, (position.y - 0.5f) * 2f * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public sealed class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Texture : Object { }

    public sealed class AudioClip : Object
    {
        public float length;
    }
}
