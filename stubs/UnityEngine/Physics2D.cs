// Stand-in for Unity's Physics2D: not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static Dictionary<(int, int), (Collider2D, Collider2D)> touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();

        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers,
            float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity)
        {
            // The angle argument is ignored, so the query box stays axis-aligned, whereas Unity
            // rotates it by that angle.
            Rect area = new Rect(point.x - size.x / 2, point.y - size.y / 2, size.x, size.y);
            return Query(layerMask, minDepth, maxDepth, box => box.Overlaps(area));
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 dir = direction.normalized;
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in Query(layerMask, float.NegativeInfinity, float.PositiveInfinity, box => true))
            {
                Rect box = collider.WorldBox();
                float enter = 0;
                float exit = distance;
                if (Slab(origin.x, dir.x, box.xMin, box.xMax, ref enter, ref exit) && Slab(origin.y, dir.y, box.yMin, box.yMax, ref enter, ref exit))
                {
                    hits.Add(new RaycastHit2D { collider = collider, point = origin + dir * enter, distance = enter });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        /// <summary>
        /// Applies only velocity, gravity and landing on ground below, while Unity's solver also
        /// resolves sideways and upward contacts, mass and friction.
        /// </summary>
        internal static void Simulate(float step)
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            Rigidbody2D[] owners = Array.ConvertAll(colliders, c => c.attachedRigidbody);
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (body.bodyType == RigidbodyType2D.Static)
                {
                    continue;
                }
                bool dynamic = body.bodyType == RigidbodyType2D.Dynamic;
                if (dynamic)
                {
                    body.velocity += gravity * body.gravityScale * step;
                }
                Vector2 move = body.velocity * step;
                if (dynamic && move.y < 0 && Land(body, ref move, colliders, owners))
                {
                    body.velocity = new Vector2(body.velocity.x, 0);
                }
                body.transform.position += (Vector3)move;
            }
            SendTriggerMessages(colliders, owners);
        }

        private static Collider2D[] Query(int layerMask, float minDepth, float maxDepth, Func<Rect, bool> hit)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                float depth = collider.transform.position.z;
                if ((layerMask & (1 << collider.gameObject.layer)) != 0 && depth >= minDepth && depth <= maxDepth && hit(collider.WorldBox()))
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }

        private static bool Slab(float start, float dir, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(dir) < 1e-9f)
            {
                return start >= min && start <= max;
            }
            float t1 = (min - start) / dir;
            float t2 = (max - start) / dir;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }

        private static bool Land(Rigidbody2D body, ref Vector2 move, Collider2D[] colliders, Rigidbody2D[] owners)
        {
            bool landed = false;
            for (int i = 0; i < colliders.Length; i++)
            {
                if (owners[i] != body || colliders[i].isTrigger)
                {
                    continue;
                }
                Rect box = colliders[i].WorldBox();
                for (int j = 0; j < colliders.Length; j++)
                {
                    if (owners[j] == body || colliders[j].isTrigger)
                    {
                        continue;
                    }
                    Rect ground = colliders[j].WorldBox();
                    bool below = ground.yMax <= box.yMin + 0.001f && ground.yMax > box.yMin + move.y;
                    bool across = ground.xMin < box.xMax + move.x && ground.xMax > box.xMin + move.x;
                    if (below && across)
                    {
                        move.y = ground.yMax - box.yMin;
                        landed = true;
                    }
                }
            }
            return landed;
        }

        /// <summary>
        /// Sends only enter and exit messages, whereas Unity also sends OnTriggerStay2D on each
        /// step while a pair keeps overlapping.
        /// </summary>
        private static void SendTriggerMessages(Collider2D[] colliders, Rigidbody2D[] owners)
        {
            Rect[] boxes = Array.ConvertAll(colliders, c => c.WorldBox());
            Dictionary<(int, int), (Collider2D, Collider2D)> now = new Dictionary<(int, int), (Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    bool trigger = colliders[i].isTrigger || colliders[j].isTrigger;
                    bool body = owners[i] != null || owners[j] != null;
                    bool sameBody = owners[i] == owners[j] && owners[i] != null;
                    if (trigger && body && !sameBody && boxes[i].Overlaps(boxes[j]))
                    {
                        int a = colliders[i].GetInstanceID();
                        int b = colliders[j].GetInstanceID();
                        now[a < b ? (a, b) : (b, a)] = (colliders[i], colliders[j]);
                    }
                }
            }
            Dictionary<(int, int), (Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach (KeyValuePair<(int, int), (Collider2D, Collider2D)> pair in now)
            {
                if (!before.ContainsKey(pair.Key))
                {
                    Send("OnTriggerEnter2D", pair.Value.Item1, pair.Value.Item2);
                }
            }
            foreach (KeyValuePair<(int, int), (Collider2D, Collider2D)> pair in before)
            {
                if (!now.ContainsKey(pair.Key))
                {
                    Send("OnTriggerExit2D", pair.Value.Item1, pair.Value.Item2);
                }
            }
        }

        private static void Send(string message, Collider2D a, Collider2D b)
        {
            if (a != null)
            {
                a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            }
            if (b != null)
            {
                b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
