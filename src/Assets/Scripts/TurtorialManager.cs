/*
 * Tracks tutorial state. onHintCareerMode instantiates the UI/HintCareerMode prefab under the home
 * page, but only while UIHomePage.instance is set and not destroyed.
 */
using UnityEngine;

/**
 * Tutorial hints
 * */
public class TurtorialManager : MonoBehaviour
{
    public static TurtorialManager instance;

    [HideInInspector] public bool isInTurtorial = false;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void onHintCareerMode()
    {
        if (UIHomePage.instance != null)
        {
            GameObject hint = Instantiate(Resources.Load("UI/HintCareerMode")) as GameObject;
            hint.transform.parent = UIHomePage.instance.transform;
        }
    }
}
