// Stand-in for Unity's built-in components and assets: physics parts (Rigidbody, Collider,
// Collision, ConfigurableJoint), MeshRenderer, AudioSource, Animator, Light, Material and the
// blank art types. Sounds and animator triggers are console lines; a Material keeps what it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // PlayerLoop moves each active Rigidbody by its velocity every frame.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Behaviour { }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    public enum ConfigurableJointMotion { Locked, Limited, Free }

    public class ConfigurableJoint : Component
    {
        public bool autoConfigureConnectedAnchor;
        public Vector3 connectedAnchor;
        public Rigidbody connectedBody;
        public ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
    }

    public class MeshRenderer : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("sound: " + gameObject.name + (clip == null ? "" : " " + clip.name));
        public void PlayOneShot(AudioClip c) => Console.WriteLine("sound: " + gameObject.name + " " + c.name);
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger) => Console.WriteLine("animator " + gameObject.name + ": " + trigger);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Cubemap : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetTexture(string property, Texture value) => values[property] = value;
        public void SetColor(string property, Color value) => values[property] = value;
        public void SetFloat(string property, float value) => values[property] = value;
        public Texture GetTexture(string property) => values.TryGetValue(property, out object v) ? (Texture)v : null;
    }
}
