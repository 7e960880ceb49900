// Stand-in for the Unity engine, written for this project from the game scripts' calls: not Unity's code.
// Built-in components and assets. Art and sound are blank placeholders made in code by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    // Nothing is heard: what plays is printed. An object made with a clip set plays it on awake.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool paused;

        public void Play()
        {
            paused = false;
            if (clip) Engine.Print("sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip) Engine.Print("sound: " + clip.name);
        }

        public void Pause()
        {
            if (!paused) Engine.Print("music: paused");
            paused = true;
        }

        public void UnPause()
        {
            if (paused) Engine.Print("music: resumed");
            paused = false;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Animator : Behaviour
    {
    }

    // Moves by its velocity in the physics step; no gravity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A circle of the stand-in's radius; overlapping colliders get OnTriggerEnter2D.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class Mesh : Object
    {
        Vector3[] normalValues = new Vector3[0];
        readonly List<int[]> triangles = new List<int[]>();

        public Vector3[] normals { get => (Vector3[])normalValues.Clone(); set => normalValues = (Vector3[])value.Clone(); }
        public int subMeshCount => triangles.Count;
        public int[] GetTriangles(int submesh) => (int[])triangles[submesh].Clone();

        public void SetTriangles(int[] triangles, int submesh)
        {
            while (this.triangles.Count <= submesh) this.triangles.Add(new int[0]);
            this.triangles[submesh] = (int[])triangles.Clone();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }
}
