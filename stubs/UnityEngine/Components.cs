// Stand-in for Unity's engine, which is not here: physics without PhysX, audio, animation and
// rendering components, holding what the scripts set; nothing is drawn or heard.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1
    }

    /// <summary>Mass 1: a force acts over one 0.02 s physics step, an impulse at once. Nothing
    /// integrates positions.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            Push(new Vector3(x, y, z), mode);
        }

        /// <summary>Pushes along the line from the explosion point (lowered by upwardsModifier),
        /// fading to 0 at the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance > explosionRadius) return;
            Vector3 centre = explosionPosition - new Vector3(0, upwardsModifier, 0);
            Push((transform.position - centre).normalized * (explosionForce * (1 - distance / explosionRadius)), mode);
        }

        void Push(Vector3 force, ForceMode mode)
        {
            if (!isKinematic)
            {
                velocity += mode == ForceMode.Impulse ? force : force * 0.02f;
            }
        }
    }

    /// <summary>A collider counts as a point at its transform.</summary>
    public class Collider : Component
    {
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
                }
                return null;
            }
        }
    }

    public class Collision
    {
        public Transform transform;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
                .Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    /// <summary>Plays clips of 1 s: normalizedTime is the scaled time since it last became active
    /// and enabled.</summary>
    public class Animator : Behaviour
    {
        double since;
        public RuntimeAnimatorController runtimeAnimatorController;

        internal override void Activated()
        {
            since = Engine.time;
        }

        internal override void Enabled(bool value)
        {
            since = Engine.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = (float)(Engine.time - since) };
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Sprite : Object { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
