// Stand-in for the Unity engine: the live objects, and the frame that the host runs 50 times a second.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame()
        {
            Send(objects, "Awake", awoken);
            Send(objects, "Start", started);
            if (Time.timeScale > 0)
            {
                Send(objects, "FixedUpdate", null);
                PhysicsStep();
            }
            Send(objects, "Update", null);
            Input.touches = new Touch[0];
        }

        // Calls the message, private or public, on each behaviour of the live active objects, over a
        // copy since a script may load a scene or destroy an object; once: only those not yet in it.
        static void Send(IEnumerable<GameObject> targets, string message, HashSet<MonoBehaviour> once, params object[] args)
        {
            foreach (MonoBehaviour behaviour in targets.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                GameObject owner = behaviour.gameObject;
                if (!objects.Contains(owner) || !owner.activeSelf || once != null && !once.Add(behaviour))
                    continue;
                MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(behaviour, args);
            }
        }

        static void PhysicsStep()
        {
            GameObject[] active = objects.Where(o => o.activeSelf).ToArray();
            foreach (Rigidbody2D body in active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.position += body.velocity * frameTime;

            Collider2D[] colliders = active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToArray();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Vector3 apart = colliders[i].transform.position - colliders[j].transform.position;
                    float reach = colliders[i].radius + colliders[j].radius;
                    if (apart.x * apart.x + apart.y * apart.y < reach * reach)
                        overlapping.Add((colliders[i], colliders[j]));
                }
            }
            foreach ((Collider2D a, Collider2D b) in overlapping.Except(touching).ToArray())
            {
                Send(new[] { a.gameObject }, "OnTriggerEnter2D", null, b);
                Send(new[] { b.gameObject }, "OnTriggerEnter2D", null, a);
            }
            touching = overlapping;
        }
    }
}
