// Replacement for NGUI (Tasharen's UI asset, served by no registry): the widgets the menus use.
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIInput : MonoBehaviour
{
    public string value = "";
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

// Hands a tap (the OnClick message) on to onClick.
public class UIEventListener : MonoBehaviour
{
    public Action<GameObject> onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
