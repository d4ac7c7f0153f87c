// Stands in for part of the Unity engine: the UI components (UnityEngine.UI, UIBehaviour) as plain fields and events, no drawing or layout.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    // Not abstract here (it is in Unity): the scene may be asked for a blank Graphic (Uimanager.cs:519).
    public class Graphic : UIBehaviour
    {
        private Color mColor = Color.white;

        public Color color
        {
            get { return mColor; }
            set { mColor = value; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        private string mText = "";
        private int mFontSize = 14;

        public string text
        {
            get { return mText; }
            set { mText = value ?? ""; }
        }

        public int fontSize
        {
            get { return mFontSize; }
            set { mFontSize = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        private Sprite mSprite;
        private float mFillAmount = 1f;

        public Sprite sprite
        {
            get { return mSprite; }
            set { mSprite = value; }
        }

        // 0..1, as in Unity.
        public float fillAmount
        {
            get { return mFillAmount; }
            set { mFillAmount = Mathf.Clamp01(value); }
        }
    }

    public class Selectable : UIBehaviour
    {
        private bool mInteractable = true;

        public bool interactable
        {
            get { return mInteractable; }
            set { mInteractable = value; }
        }

        // Selection only changes how the control is drawn, and src has no EventSystem to ask for it: nothing to do here.
        public virtual void Select()
        {
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent mOnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return mOnClick; }
            set { mOnClick = value; }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool mIsOn;

        public ToggleEvent onValueChanged = new ToggleEvent();

        // Setting a different value raises onValueChanged with the new value, as in Unity.
        public bool isOn
        {
            get { return mIsOn; }
            set
            {
                if (mIsOn == value)
                {
                    return;
                }
                mIsOn = value;
                onValueChanged.Invoke(mIsOn);
            }
        }
    }

    /// <summary>
    /// Unlike Unity's Slider, this one has no onValueChanged event and no wholeNumbers rounding, so
    /// setting value only stores the clamped number.
    /// </summary>
    public class Slider : Selectable
    {
        private float mMinValue;
        private float mMaxValue = 1f;
        private float mValue;

        public float minValue
        {
            get { return mMinValue; }
            set { mMinValue = value; this.value = mValue; }
        }

        public float maxValue
        {
            get { return mMaxValue; }
            set { mMaxValue = value; this.value = mValue; }
        }

        // Kept within minValue..maxValue.
        public float value
        {
            get { return mValue; }
            set
            {
                // A reversed range is put in order before clamping. With minValue 5 and maxValue
                // 2, a value of 9 becomes 5 and a value of 0 becomes 2. Unity's Slider clamps with
                // Mathf.Clamp, which does not swap the ends.
                float low = mMinValue < mMaxValue ? mMinValue : mMaxValue;
                float high = mMinValue < mMaxValue ? mMaxValue : mMinValue;
                mValue = value < low ? low : (value > high ? high : value);
            }
        }
    }

    public class InputField : Selectable
    {
        private string mText = "";

        public string text
        {
            get { return mText; }
            set { mText = value ?? ""; }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private List<OptionData> mOptions = new List<OptionData>();
        private int mValue;

        public DropdownEvent onValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return mOptions; }
            set { mOptions = value ?? new List<OptionData>(); }
        }

        // The index of the chosen option: kept within the options; unchanged while there are none. A different
        // value raises onValueChanged with it, as in Unity.
        public int value
        {
            get { return mValue; }
            set
            {
                if (mOptions.Count == 0)
                {
                    return;
                }
                int chosen = value < 0 ? 0 : (value > mOptions.Count - 1 ? mOptions.Count - 1 : value);
                if (chosen == mValue)
                {
                    return;
                }
                mValue = chosen;
                onValueChanged.Invoke(mValue);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        private ScrollRectEvent mOnValueChanged = new ScrollRectEvent();

        public ScrollRectEvent onValueChanged
        {
            get { return mOnValueChanged; }
            set { mOnValueChanged = value; }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
