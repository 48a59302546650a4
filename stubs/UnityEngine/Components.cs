// Stand-in for Unity's built-in components and assets: only what the game's scripts call.
// Nothing is drawn and no collision is detected; the console stands in for the speaker.
using System;

namespace UnityEngine
{
    // An orthographic camera whose viewport is rect, a share of the screen.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.s_World.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 _position)
        {
            float unit = unitsPerPixel();
            Vector3 c = transform.position;
            return new Vector3(viewportCentreX() + (_position.x - c.x) / unit, viewportCentreY() + (_position.y - c.y) / unit, _position.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 _position)
        {
            float unit = unitsPerPixel();
            Vector3 c = transform.position;
            return new Vector3(c.x + (_position.x - viewportCentreX()) * unit, c.y + (_position.y - viewportCentreY()) * unit, c.z + _position.z);
        }

        private float unitsPerPixel()
        {
            return 2f * orthographicSize / (rect.height * Screen.height);
        }

        private float viewportCentreX()
        {
            return (rect.x + rect.width / 2f) * Screen.width;
        }

        private float viewportCentreY()
        {
            return (rect.y + rect.height / 2f) * Screen.height;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    // Moves its object by velocity and turns it by angularVelocity (degrees a second) each
    // physics step; there is no gravity or drag.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;
        public float angularDrag;
        public float gravityScale = 1f;
        public float mass = 1f;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    // What a script is told of the object that hit it.
    public class Collision2D
    {
        internal Collision2D(GameObject _other)
        {
            gameObject = _other;
        }

        public GameObject gameObject { get; private set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: " + (clip == null ? "(no clip)" : clip.name));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
