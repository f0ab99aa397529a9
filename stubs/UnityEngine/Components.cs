// Part of the Unity engine stand-in (see Object.cs): camera, 2D colliders and bodies, animator and
// renderers. Nothing moves or collides by itself: the host sends the trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        [SerializeField] Rect? rect;

        /// <summary>
        /// The enabled camera tagged "MainCamera" on an active object.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera camera && camera.enabled)
                        return camera;
                return null;
            }
        }

        public Rect pixelRect { get => rect ?? new Rect(0f, 0f, Screen.width, Screen.height); set => rect = value; }

        public float aspect => pixelRect.width / pixelRect.height;

        /// <summary>
        /// Orthographic: the view is 2 * orthographicSize high around the camera's position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The camera's rotation is ignored and every camera is treated as orthographic in this
            // stub, unlike Unity, which uses the camera's full transform and its projection.
            Rect r = pixelRect;
            float unitsPerPixel = orthographicSize / (r.height / 2f);
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - r.x - r.width / 2f) * unitsPerPixel, p.y + (position.y - r.y - r.height / 2f) * unitsPerPixel, p.z + position.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        protected Vector3 center => transform.TransformPoint(offset);

        public abstract Bounds bounds { get; }

        protected abstract bool Contains(Vector2 point);

        public bool OverlapPoint(Vector2 point) => enabled && gameObject.activeInHierarchy && Contains(point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public override Bounds bounds => new Bounds(center, size);

        /// <summary>
        /// The transform's rotation is not applied to the box here, unlike Unity, where a rotated
        /// box collider tests the point against the rotated box.
        /// </summary>
        protected override bool Contains(Vector2 point) =>
            Math.Abs(point.x - center.x) <= size.x / 2f && Math.Abs(point.y - center.y) <= size.y / 2f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override Bounds bounds => new Bounds(center, new Vector3(radius * 2f, radius * 2f));

        protected override bool Contains(Vector2 point) => Vector2.Distance(point, center) <= radius;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        static IEnumerable<Collider2D> At(Vector2 point)
        {
            foreach (GameObject go in Engine.objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is Collider2D collider && collider.OverlapPoint(point))
                        yield return collider;
        }

        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (Collider2D collider in At(point))
                return collider;
            return null;
        }

        /// <summary>
        /// With a zero direction, as the scripts cast it: every collider at the origin.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            // A non-zero direction is ignored in this stub, unlike Unity, which returns the
            // colliders along the ray.
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in At(origin))
                hits.Add(new RaycastHit2D { collider = collider });
            return hits.ToArray();
        }
    }

    public enum ForceMode2D { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyConstraints2D constraints;

        public Vector2 position { get => transform.position; set => transform.position = value; }

        /// <summary>
        /// With a mass of 1, the force goes straight into the velocity.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += force;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;

        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Sprite : Object { }

    public class Canvas : Behaviour
    {
        public string sortingLayerName;
    }
}
