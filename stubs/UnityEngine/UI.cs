// Stand-in for the Unity engine's UI components (UnityEngine.UI): Graphic, Image, Text, CanvasScaler,
// GraphicRaycaster, Toggle, ToggleGroup and ScrollRect. Nothing is drawn: they hold what the game sets.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public virtual Material material { get; set; }
        public RectTransform rectTransform => transform as RectTransform;

        public virtual void SetNativeSize() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float fill = 1;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return fill; }
            set { fill = System.Math.Clamp(value, 0f, 1f); }
        }

        public virtual float preferredWidth => sprite == null ? 0 : sprite.rect.width;

        // The rectangle takes the sprite's size.
        public override void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class Text : MaskableGraphic
    {
        string shown = "";

        // Nothing is drawn: a text that changes is shown as a line on standard output, with its object's path.
        public virtual string text
        {
            get { return shown; }
            set
            {
                if (value == shown) return;
                shown = value;
                string path = name;
                for (Transform t = transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
                Debug.Log("[UI] " + path + ": " + value);
            }
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }

    public class GraphicRaycaster : MonoBehaviour { }

    public class Toggle : MonoBehaviour
    {
        bool on;

        public ToggleGroup group { get; set; }

        // Turning one on turns the others of its group off.
        public bool isOn
        {
            get { return on; }
            set
            {
                on = value;
                if (!value || group == null) return;
                foreach (Toggle t in ToggleGroup.All())
                    if (t != this && t.group == group) t.on = false;
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        // The live toggles that are on and belong to this group.
        public IEnumerable<Toggle> ActiveToggles()
        {
            List<Toggle> list = new List<Toggle>();
            foreach (Toggle t in All())
                if (t.isOn && t.group == this) list.Add(t);
            return list;
        }

        internal static List<Toggle> All()
        {
            List<Toggle> list = new List<Toggle>();
            foreach (Behaviour b in EngineLoop.behaviours)
                if (b is Toggle && !b.destroyed) list.Add((Toggle)b);
            return list;
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public void StopMovement() { }
    }
}
