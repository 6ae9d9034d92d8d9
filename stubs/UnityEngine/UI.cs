// Stand-in for the Unity engine's UI, events and in-app purchasing, not the engine itself: plain
// components that keep what the game sets; nothing is drawn. The app store is absent: nothing is
// ever paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;

        /// <summary>The width the text needs: half the font size a character.</summary>
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }
}

namespace UnityEngine.Purchasing
{
    public class IAPButton : MonoBehaviour
    {
        public string productId;

        /// <summary>The button's press: the store is absent, so the product is never paid.</summary>
        public void PurchaseProduct()
        {
            Debug.Log("Store unavailable: " + productId + " not paid");
        }
    }
}
