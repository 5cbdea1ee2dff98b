/*
 * Stand-in for the Unity engine's built-in components (UnityEngine): they hold the state the
 * scripts set and read. Sound is printed instead of played; nothing is rendered.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only logs and sets isPlaying here; Unity plays the clip.
        /// </summary>
        public void Play() { isPlaying = true; Debug.Log("AudioSource " + name + ": plays " + (clip ? clip.name : "nothing")); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { Debug.Log("AudioSource " + name + ": one shot " + (oneShot ? oneShot.name : "nothing")); }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            // Only _MainTex is stored here; Unity sets the offset of any named texture property.
            if (propertyName == "_MainTex") mainTextureOffset = offset;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public class Animator : Behaviour
    {
        public float lookAtWeight;
        public Vector3 lookAtPosition;
        public string state;
        public readonly Dictionary<AvatarIKGoal, float> ikRotationWeights = new Dictionary<AvatarIKGoal, float>();
        public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
        public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { ikRotationWeights[goal] = value; }
        public void Play(string stateName) { state = stateName; }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Canvas : Behaviour { }
}
