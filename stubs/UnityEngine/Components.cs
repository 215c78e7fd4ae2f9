// Stand-in for the Unity components and assets the game's scripts use: they hold their state,
// nothing is drawn or played. Colliders feed the 2D triggers in Engine.cs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip) { }
    }

    // Play, SetBool and SetTrigger record the state only.
    public class Animator : Behaviour
    {
        public string state = "";
        public string trigger = "";
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) { state = stateName; }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.GetValueOrDefault(name); }

        public void SetTrigger(string name) { trigger = name; }
    }

    public class BoxCollider : Behaviour { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
    }

    // An orthographic camera: one world unit is ten screen pixels from the camera's position.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3(position.x / 10f, position.y / 10f, position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
