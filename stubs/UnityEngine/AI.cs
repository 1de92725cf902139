// Stand-in for the Unity engine's navigation (Unity can't be had here): no mesh is baked; an agent walks straight to
// its destination at its speed, and steps onto an off-mesh link when it reaches the link's start.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class NavMeshPath
    {
        public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
    }

    public struct OffMeshLinkData
    {
        public Vector3 startPos, endPos;
    }

    public class OffMeshLink : Behaviour
    {
        public Transform startTransform, endTransform;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float baseOffset;
        /// <summary>
        /// Never read in this stub, so the agent never turns to face its way; Unity turns the agent
        /// while this is true.
        /// </summary>
        public bool updateRotation = true;
        bool hasPath;
        Vector3 destination, step;
        OffMeshLinkData link;

        public bool isOnOffMeshLink { get; private set; }
        public OffMeshLinkData currentOffMeshLinkData { get { return link; } }
        bool Walking { get { return hasPath && enabled && !destroyed && !isOnOffMeshLink; } }
        public float remainingDistance
        {
            get
            {
                // As the engine does, asking an agent that is not active logs an error.
                if (!isActiveAndEnabled) Host.LogError("\"GetRemainingDistance\" can only be called on an active agent that has been placed on a NavMesh.");
                return hasPath && enabled ? Vector3.Distance(transform.position, destination) : 0;
            }
        }
        public Vector3 desiredVelocity { get { return Walking && remainingDistance > stoppingDistance ? (destination - transform.position).normalized * speed : Vector3.zero; } }
        public Vector3 velocity { get { return Walking ? step / Time.deltaTime : Vector3.zero; } }

        public bool SetDestination(Vector3 target)
        {
            // An inactive agent just returns false here; Unity also logs an error for
            // SetDestination on such an agent.
            if (!isActiveAndEnabled) return false;
            destination = target + Vector3.up * baseOffset;
            hasPath = true;
            return true;
        }

        /// <summary>Complete while the agent is enabled, invalid when it is not.</summary>
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.status = isActiveAndEnabled ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid;
            return isActiveAndEnabled;
        }

        public void CompleteOffMeshLink()
        {
            if (!isOnOffMeshLink) return;
            isOnOffMeshLink = false;
            transform.position = link.endPos + Vector3.up * baseOffset;
        }

        internal static void StepAll()
        {
            foreach (GameObject go in Host.objects.ToArray())
                if (go.activeInHierarchy && go.GetComponent<NavMeshAgent>() is NavMeshAgent a) a.Step();
        }

        void Step()
        {
            step = Vector3.zero;
            if (!Walking) return;
            if (remainingDistance <= System.Math.Max(stoppingDistance, 1e-4f)) { hasPath = false; return; }
            Vector3 from = transform.position;
            // Moves at full speed from the first frame, with none of the acceleration or braking
            // of Unity's agent.
            transform.position = Vector3.MoveTowards(from, destination, speed * Time.deltaTime);
            step = transform.position - from;
            foreach (GameObject go in Host.objects)
            {
                OffMeshLink l = go.GetComponent<OffMeshLink>();
                if (l == null || !l.isActiveAndEnabled || Vector3.Distance(transform.position, l.startTransform.position + Vector3.up * baseOffset) > 0.1f) continue;
                isOnOffMeshLink = true;
                link = new OffMeshLinkData { startPos = l.startTransform.position, endPos = l.endTransform.position };
                break;
            }
        }
    }
}
