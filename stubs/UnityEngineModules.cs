// Stand-in for Unity's UI, scene, event and social modules (UnityEngine.UI, .SceneManagement, .EventSystems,
// .SocialPlatforms), and the empty placeholders of the namespaces the scripts only name in a using.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() =>
            new Scene { buildIndex = Engine.activeScene, name = Engine.SceneName(Engine.activeScene) };
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// PointerEventData has no members in this stub, unlike Unity's class, which carries the
    /// pointer's position, button and click details.
    /// </summary>
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        void ShowLeaderboardUI();
    }
}

namespace TMPro { public class Placeholder { } }
namespace UnityEngine.Analytics { public class Placeholder { } }
namespace UnityEngine.Monetization { public class Placeholder { } }
namespace UnityEngine.Advertisements { public class Placeholder { } }
namespace UnityEngine.Purchasing.Security { public class Placeholder { } }
namespace GooglePlayGames.BasicApi { public class Placeholder { } }
