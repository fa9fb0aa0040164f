// Part of the plain stand-in for the Unity engine (see Object.cs): assets and components that keep
// the values set on them and nothing more. Nothing is drawn or heard: what would play is logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Mesh : Object
    {
        public Bounds bounds;
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
        Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            properties = new Dictionary<string, object>(source.properties);
        }

        public void SetTexture(string property, Texture value)
        {
            properties[property] = value;
        }

        public void SetFloat(string property, float value)
        {
            properties[property] = value;
        }

        public void SetColor(string property, Color value)
        {
            properties[property] = value;
        }

        public void SetTextureScale(string property, Vector2 value)
        {
            properties[property] = value;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshRenderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized]
        Material[] instances;

        /// <summary>
        /// As in Unity, the first read gives this renderer its own copies of its materials.
        /// </summary>
        public Material[] materials
        {
            get
            {
                if (instances == null)
                {
                    instances = sharedMaterials.Select(m => new Material(m)).ToArray();
                }
                return (Material[])instances.Clone();
            }
            set
            {
                instances = value;
                sharedMaterials = value;
            }
        }
    }

    public class Skybox : Component
    {
        public Material material;
    }

    public class Camera : Component
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class AudioListener : Component
    {
    }

    public class Animation : Component
    {
        /// <summary>
        /// Only logs and always returns true in this stub, whereas Unity's Animation.Play returns
        /// false when no such clip can be played.
        /// </summary>
        public bool Play(string animation)
        {
            Debug.Log("animation " + gameObject.name + ": " + animation);
            return true;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub isPlaying stays true until Stop is called, unlike Unity, where it turns
        /// false once the clip finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound " + (clip ? clip.name : "none"));
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("sound " + (oneShot ? oneShot.name : "none"));
        }
    }

    /// <summary>
    /// There is no Java side here: making one throws, and AndroidUtil answers its defaults.
    /// </summary>
    public class AndroidJavaObject
    {
        protected AndroidJavaObject()
        {
            throw new InvalidOperationException("no Java side: the game is not running on Android");
        }

        public T Call<T>(string method, params object[] args)
        {
            throw new InvalidOperationException(method);
        }

        public void Call(string method, params object[] args)
        {
            throw new InvalidOperationException(method);
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            throw new InvalidOperationException(method);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
