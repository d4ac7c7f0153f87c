/*
 * Registers listeners on Unity UI buttons, toggles and scroll rects. Each listener passes the
 * sender's GameObject, or the Button itself, plus any new value to a callback. The single-control
 * methods add one closure per call and capture the control, so the callback learns which one
 * fired. The array and GameObject overloads just loop; the latter gather controls with
 * GetComponentsInChildren, which includes uiGo itself and skips inactive ones unless
 * includeInactive is true. A null callback is only checked when the event fires, so the listener
 * is still added and simply does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UITool
{
    public static void AddBtnLisener(Button btn, Action onBtnClickCallBack)
    {
        // Each call adds another listener, so registering the same button twice runs the callback
        // twice per click.
        btn.onClick.AddListener(() =>
        {
            if (onBtnClickCallBack != null)
            {
                onBtnClickCallBack();
            }
        });
    }

    /// <summary>
    /// A lambda with an untyped parameter can match both this overload and the Action&lt;Button&gt;
    /// one, in which case the caller must write out the parameter's type to pick one.
    /// </summary>
    public static void AddBtnLisener(Button btn, Action<GameObject> onBtnClickCallBack)
    {
        btn.onClick.AddListener(() =>
        {
            if (onBtnClickCallBack != null)
            {
                onBtnClickCallBack(btn.gameObject);
            }
        });
    }

    public static void AddBtnLisener(Button btn, Action<Button> onBtnClickCallBack)
    {
        btn.onClick.AddListener(() =>
        {
            if (onBtnClickCallBack != null)
            {
                onBtnClickCallBack(btn);
            }
        });
    }

    public static void AddBtnsLisener(Button[] btns, Action<Button> onBtnClickCallBack)
    {
        for (int i = 0; i < btns.Length; i++)
        {
            AddBtnLisener(btns[i], onBtnClickCallBack);
        }
    }

    public static void AddBtnsLisener(Button[] btns, Action<GameObject> onBtnClickCallBack)
    {
        for (int i = 0; i < btns.Length; i++)
        {
            AddBtnLisener(btns[i], onBtnClickCallBack);
        }
    }

    public static void AddBtnsLisener(GameObject uiGo, Action<GameObject> onBtnClickCallBack, bool includeInactive = false)
    {
        foreach (Button btn in uiGo.GetComponentsInChildren<Button>(includeInactive))
        {
            AddBtnLisener(btn, onBtnClickCallBack);
        }
    }

    public static void AddTogLisener(Toggle tog, Action<GameObject, bool> onTogClickCallBack)
    {
        // isOn is the toggle's new state, so the callback fires both when the toggle switches on
        // and when it switches off.
        tog.onValueChanged.AddListener((bool isOn) =>
        {
            if (onTogClickCallBack != null)
            {
                onTogClickCallBack(tog.gameObject, isOn);
            }
        });
    }

    public static void AddTogsLisener(Toggle[] togs, Action<GameObject, bool> onTogClickCallBack)
    {
        for (int i = 0; i < togs.Length; i++)
        {
            AddTogLisener(togs[i], onTogClickCallBack);
        }
    }

    public static void AddTogsLisener(GameObject uiGo, Action<GameObject, bool> onTogClickCallBack, bool includeInactive = false)
    {
        foreach (Toggle tog in uiGo.GetComponentsInChildren<Toggle>(includeInactive))
        {
            AddTogLisener(tog, onTogClickCallBack);
        }
    }

    public static void AddSrtListener(ScrollRect srt, Action<GameObject, Vector2> onValueChangedCallBack)
    {
        // normalizedPosition runs from 0 to 1 on each axis as the content scrolls, and the event
        // fires for every change.
        srt.onValueChanged.AddListener((Vector2 normalizedPosition) =>
        {
            if (onValueChangedCallBack != null)
            {
                onValueChangedCallBack(srt.gameObject, normalizedPosition);
            }
        });
    }

    public static void AddSrtsListener(ScrollRect[] srts, Action<GameObject, Vector2> onValueChangedCallBack)
    {
        for (int i = 0; i < srts.Length; i++)
        {
            AddSrtListener(srts[i], onValueChangedCallBack);
        }
    }

    public static void AddSrtsListener(GameObject uiGo, Action<GameObject, Vector2> onValueChangedCallBack, bool includeInactive = false)
    {
        foreach (ScrollRect srt in uiGo.GetComponentsInChildren<ScrollRect>(includeInactive))
        {
            AddSrtListener(srt, onValueChangedCallBack);
        }
    }
}
