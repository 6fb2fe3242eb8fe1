// Stand-in for the Unity engine: UnityEngine.AI (NavMeshAgent moving straight to its destination; there is no navmesh).
using System;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

    public sealed class NavMeshAgent : Behaviour
    {
        [NonSerialized] Vector3 dest;
        [NonSerialized] bool pathSet;
        [NonSerialized] Vector3 vel;
        [NonSerialized] Vector3? next;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public float baseOffset { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int areaMask { get; set; } = -1;
        public bool isStopped { get; set; }
        public bool isOnNavMesh { get { return true; } }
        public bool pathPending { get { return false; } }
        public bool isPathStale { get { return false; } }
        public bool hasPath { get { return pathSet; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
        public Vector3 destination { get { return pathSet ? dest : transform.position; } set { SetDestination(value); } }
        public Vector3 steeringTarget { get { return destination; } }
        public Vector3 velocity { get { return vel; } set { vel = value; } }
        public Vector3 desiredVelocity { get { return vel; } }
        public Vector3 nextPosition { get { return updatePosition || !next.HasValue ? transform.position : next.Value; } set { next = value; if (updatePosition) transform.position = value; } }
        public float remainingDistance { get { return pathSet ? Vector3.Distance(nextPosition, dest) : 0f; } }

        public bool SetDestination(Vector3 target) { dest = target; pathSet = true; return true; }
        public void ResetPath() { pathSet = false; vel = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; next = null; ResetPath(); return true; }
        public void Move(Vector3 offset) { nextPosition = nextPosition + offset; }
        [Obsolete] public void Stop() { isStopped = true; }
        [Obsolete] public void Stop(bool stopUpdates) { isStopped = true; }
        [Obsolete] public void Resume() { isStopped = false; }

        internal override void EngineUpdate()
        {
            if (!pathSet || isStopped) { vel = Vector3.zero; return; }
            var pos = nextPosition;
            var to = dest - pos;
            float dist = to.magnitude;
            float room = dist - stoppingDistance;
            if (room <= 1e-4f || dist <= 1e-4f) { vel = Vector3.zero; return; }
            var dir = to / dist;
            float step = Math.Min(speed * Time.deltaTime, room);
            vel = dir * speed;
            var np = pos + dir * step;
            next = np;
            if (updatePosition) transform.position = np;
            var flat = new Vector3(dir.x, 0f, dir.z);
            if (updateRotation && flat.sqrMagnitude > 1e-8f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * Time.deltaTime);
        }
    }
}
