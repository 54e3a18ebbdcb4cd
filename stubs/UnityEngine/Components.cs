// Stand-in for the Unity engine, not Unity itself: the components and attributes that the scripts use.
// Nothing is drawn or played: animator triggers and sounds are recorded, for the host to show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // An orthographic camera looking along z.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject camera = PlayerLoop.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
                return camera == null ? null : camera.GetComponent<Camera>();
            }
        }

        private float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (position.x - Screen.width / 2f) * UnitsPerPixel, camera.y + (position.y - Screen.height / 2f) * UnitsPerPixel, camera.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 camera = transform.position;
            return new Vector3((position.x - camera.x) / UnitsPerPixel + Screen.width / 2f, (position.y - camera.y) / UnitsPerPixel + Screen.height / 2f, position.z - camera.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics2D
    {
        // The enabled boxes of active objects that the segment from origin along direction meets within
        // distance, nearest first; a box that holds the origin is met at distance 0.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 step = direction.normalized;
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (GameObject o in PlayerLoop.objects)
            {
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled || !o.activeInHierarchy)
                    continue;
                Vector2 min = (Vector2)o.transform.position + box.offset - box.size / 2;
                Vector2 max = min + box.size;
                float enter = 0, exit = distance;
                if (Slab(origin.x, step.x, min.x, max.x, ref enter, ref exit) && Slab(origin.y, step.y, min.y, max.y, ref enter, ref exit))
                    hits.Add(new RaycastHit2D { transform = o.transform, distance = enter });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        private static bool Slab(float origin, float step, float min, float max, ref float enter, ref float exit)
        {
            if (step == 0)
                return origin >= min && origin <= max;
            float near = (min - origin) / step, far = (max - origin) / step;
            enter = Math.Max(enter, Math.Min(near, far));
            exit = Math.Min(exit, Math.Max(near, far));
            return enter <= exit;
        }
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        public void Rebind()
        {
            lastTrigger = "Rebind";
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder;
    }

    public class AudioSource : Behaviour
    {
        // The sounds asked for, for the host to show.
        public static readonly List<string> played = new List<string>();
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            played.Add(clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            played.Add("stop " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum Space { World, Self }

    public enum KeyCode { None, Escape }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text;
        public int fontSize;
        public Color color;
    }

    public class Slider : EventSystems.UIBehaviour
    {
        public float value;
    }
}
