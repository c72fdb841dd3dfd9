/*
 * Base for screens. show parents the screen under the menu's UI root while
 * UIControlInMainMenu.instance is alive, otherwise under the race's root, then resets each active
 * transform's localScale to one. hide destroys the object, which lets a subclass's OnDestroy clear
 * its instance. enableControl and disableControl set isEnabled on each UIButton found below.
 */
using UnityEngine;

/**
 * A screen: shown under the live UI root, hidden by destroying it
 * */
public class UIBase : MonoBehaviour
{
    public virtual void show()
    {
        if (UIControlInMainMenu.instance != null)
        {
            transform.parent = UIControlInMainMenu.instance.transform;
        }
        else
        {
            transform.parent = UIControlInPlay.instance.transform;
        }
        Transform[] child = transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < child.Length; i++)
        {
            child[i].localScale = Vector3.one;
        }
    }

    public virtual void hide()
    {
        Destroy(gameObject);
    }

    public void enableControl()
    {
        setControl(true);
    }

    public void disableControl()
    {
        setControl(false);
    }

    void setControl(bool isEnabled)
    {
        UIButton[] buttons = transform.GetComponentsInChildren<UIButton>();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].isEnabled = isEnabled;
        }
    }
}
