// Stand-in for the Unity engine (UnityEngine): animators as state; animation, particles and audio as plain types.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public void AddClip(AnimationClip clip, string newName) { clip.name = newName; clips[newName] = clip; }
        public AnimationClip GetClip(string name) => clips.TryGetValue(name, out var c) ? c : null;
        /// <summary>
        /// Only reports whether the clip exists; nothing plays, unlike Unity's Animation.
        /// </summary>
        public bool Play() => clip != null;
        public bool Play(string name) => GetClip(name) != null;
        public void Stop() { }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public float triggerTime = Time.time;
        public void SetTrigger(string name) { triggers.Add(name); triggerTime = Time.time; }
        /// <summary>
        /// normalizedTime here is seconds since the last SetTrigger, not Unity's fraction of the
        /// current state's length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { normalizedTime = Time.time - triggerTime };
        public bool IsInTransition(int layer) => false;
    }

    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour { }

    public static class AudioListener
    {
        public static bool pause;
    }
}
