// Stands in for Unity's physics components: a trigger Collider and the Rigidbody that marks the player (see Engine.CheckTriggers).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        // Where the collider sits on its object (the center of Unity's Box, Sphere and Capsule colliders).
        public Vector3 center { get; set; }
    }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }

    public class Rigidbody : Component { }
}
