// Stand-in for the Unity engine, not the engine itself: rendering, animation, particles and sound are
// plain data here. Nothing is drawn or played; the components keep what the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Cubemap : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) ? (Color)v : new Color(); }
        public void SetMatrix(string name, Matrix4x4 value) { properties[name] = value; }
        public Matrix4x4 GetMatrix(string name) { object v; return properties.TryGetValue(name, out v) ? (Matrix4x4)v : new Matrix4x4(); }
    }

    public static class Shader
    {
        static readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public static void SetGlobalTexture(string name, Texture value) { textures[name] = value; }
        public static Texture GetGlobalTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
    }

    public class Renderer : Component
    {
        Material[] list = { new Material() };

        /// <summary>A copy of the list, as in the engine: set it back to change it.</summary>
        public Material[] materials { get { return (Material[])list.Clone(); } set { list = (Material[])value.Clone(); } }
        public Material material { get { return list[0]; } }
    }

    public class MeshRenderer : Renderer
    {
        public void UpdateGIMaterials() { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1;
        internal bool emitting = true;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        /// <summary>There is no sound device: nothing is played.</summary>
        public void Play() { }
    }
}
