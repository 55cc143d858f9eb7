// Stand-in for the Unity engine: the UI texts and images, scenes, the navigation agent (it walks
// straight to its destination; there is no navmesh) and the pointer events.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() { return active; }

        // host: destroys every object that DontDestroyOnLoad does not keep.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject g in Engine.objects.Where(g => g.inScene && g.transform.parent == null && !g.kept).ToList()) Engine.DestroyNow(g);
            active.buildIndex = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance, remainingDistance;
        public int avoidancePriority = 50;
        public Vector3 velocity;
        Vector3 destination;
        bool hasPath;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
        }

        // Each frame: a straight walk toward the destination at speed, facing the way it goes.
        internal void Step()
        {
            velocity = Vector3.zero;
            if (!enabled || !hasPath) return;
            Vector3 to = destination - transform.position;
            float left = to.magnitude - stoppingDistance;
            if (left > 0f && speed > 0f)
            {
                float step = System.Math.Min(speed * Time.deltaTime, left);
                velocity = to.normalized * (step / Time.deltaTime);
                transform.position = transform.position + to.normalized * step;
                if (to.x != 0f || to.z != 0f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0f, to.z));
            }
            remainingDistance = (destination - transform.position).magnitude;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    /// <summary>The scripts import this namespace and use nothing in it.</summary>
    internal class UnityEvent { }
}
