// Stand-in for the Unity engine's UI, AI, SceneManagement and EventSystems namespaces: the
// members that the game calls, each change of what a player sees printed to the log.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color c = Color.white;
        public Color color { get => c; set => Engine.Change(ref c, value, $"color {name}: {value}"); }
        public RectTransform rectTransform => (RectTransform)transform;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => Engine.Log($"fade {name} {alpha}");
    }

    public class Image : Graphic
    {
        Sprite s, o;
        public Sprite sprite { get => s; set => Engine.Change(ref s, value, $"sprite {name}: {value}"); }
        public Sprite overrideSprite { get => o; set => Engine.Change(ref o, value, $"sprite {name}: {value}"); }
    }

    public class Text : Graphic
    {
        string t;
        public string text { get => t; set => Engine.Change(ref t, value, $"text {name}: {value}"); }
    }

    public class Button : MonoBehaviour
    {
        bool i = true;
        public bool interactable { get => i; set => Engine.Change(ref i, value, $"button {name} interactable {value}"); }
    }

    public class Scrollbar : MonoBehaviour
    {
        float s;
        public float size { get => s; set => Engine.Change(ref s, value, $"size {name} {value}"); }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>LoadScene takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.SceneName };
        public static void LoadScene(string sceneName) => Engine.Pending = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The host's `call` command does the event system's work; this type only gives the namespace.</summary>
    public class EventSystem : MonoBehaviour { }
}
