// Stand-in for the Unity engine, written for spAce-Croissant's scripts (not Unity's code):
// UnityEngine.UI's Text, Selectable, Button, ColorBlock and Slider, and UnityEngine.EventSystems' EventSystem with its input module's move.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Selectable : Component
    {
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };

        public Selectable FindSelectableOnUp() => Nearest(1);
        public Selectable FindSelectableOnDown() => Nearest(-1);

        // The nearest active Selectable above (1) or below (-1) this one.
        Selectable Nearest(float direction) => Engine.All<Selectable>()
            .Where(s => (s.transform.position.y - transform.position.y) * direction > 0)
            .OrderBy(s => System.Math.Abs(s.transform.position.y - transform.position.y))
            .FirstOrDefault();
    }

    public class Button : Selectable { }

    public class Slider : Component
    {
        /// <summary>
        /// Value is a plain field here, never clamped to 0..maxValue as Unity's Slider clamps it.
        /// </summary>
        public float value, maxValue = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current => Engine.All<EventSystem>().FirstOrDefault();

        public bool sendNavigationEvents = true;

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        // The input module's move: Up and Down take the focus to the Selectable above or below.
        void Update()
        {
            var selectable = currentSelectedGameObject?.GetComponent<UI.Selectable>();
            if (!sendNavigationEvents || selectable == null) return;
            var next = Input.GetKeyDown(KeyCode.UpArrow) ? selectable.FindSelectableOnUp()
                : Input.GetKeyDown(KeyCode.DownArrow) ? selectable.FindSelectableOnDown() : null;
            if (next != null) SetSelectedGameObject(next.gameObject);
        }
    }
}
