// Stand-in for the Unity engine: 2D triggers and a 3D raycast, the little physics that the game asks for. No physics engine.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>
        /// The collider is the rectangle of its object's sprite around the object's position.
        /// </summary>
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = GetComponent<SpriteRenderer>().sprite.bounds.size, sb = other.GetComponent<SpriteRenderer>().sprite.bounds.size;
            return Math.Abs(a.x - b.x) * 2 < sa.x + sb.x && Math.Abs(a.y - b.y) * 2 < sa.y + sb.y;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    /// <summary>
    /// A box of the given size, centred on its transform.
    /// </summary>
    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    /// <summary>
    /// Rays come from the orthographic camera, so they all run along z.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public BoxCollider collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active box on a layer of the mask that the ray meets within the distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.Objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .SelectMany(go => go.components).OfType<BoxCollider>())
            {
                Vector3 c = box.transform.position;
                float distance = c.z - box.size.z / 2 - ray.origin.z;
                if (Math.Abs(ray.origin.x - c.x) * 2 <= box.size.x && Math.Abs(ray.origin.y - c.y) * 2 <= box.size.y
                    && distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }
    }
}
