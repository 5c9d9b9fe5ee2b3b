// Stand-in for NGUI's widgets (UILabel, UISprite, UIButton, UIPopupList): plain components holding
// what the scripts set; nothing is drawn. A pick in a popup list is the host setting its value.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

/// <summary>The scripts only switch it on and off (enabled).</summary>
public class UISprite : MonoBehaviour { }

/// <summary>The scripts only switch it on and off (enabled).</summary>
public class UIButton : MonoBehaviour { }

public class UIPopupList : MonoBehaviour
{
    /// <summary>The list whose onChange is running.</summary>
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mSelectedItem;

    /// <summary>The chosen item; a change runs onChange with current set to this list.</summary>
    public string value
    {
        get => mSelectedItem;
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList previous = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = previous; }
        }
    }
}
