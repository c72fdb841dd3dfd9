/*
 * Name-entry dialog. show parents it under the main-menu controller; the create button then saves
 * the typed name, or "Player" when it is blank, marks the name as created, re-enables the home
 * page and destroys the dialog.
 */
using UnityEngine;

/**
 * SUB Menu
 * */
public class UICreatePlayer : MonoBehaviour
{
    public UIButton btCreate;

    public UIInput inputField;

    public static UICreatePlayer instance;

    void Awake()
    {
        instance = this;
        // The click handler is bound in Awake, so btCreate must be assigned in the prefab before
        // the object wakes.
        UIEventListener.Get(btCreate.gameObject).onClick = createPlayer;
    }

    void createPlayer(GameObject obj)
    {
        AudioController.instance.play(AudioType.Button_Press);

        // Example: an input of three spaces trims to empty, fails validation and is stored as
        // "Player".
        if (!validateFormat())
        {
            GameData.playerName = "Player";
        }
        else
        {
            GameData.playerName = inputField.value;
        }

        GameData.setPlayerName(GameData.playerName);

        GameData.hasCreateName = true;
        GameData.setHasCreateName(true);
        GameData.saveData();

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.enableControl();
        }
        hide();
        GameFuncShow.Instance.GameShowUpdate();
    }

    public void hide()
    {
        // Shows the tutorial hint first. Destroying the object then runs OnDestroy, which clears
        // instance so the next showCreateName loads a new copy.
        TurtorialManager.instance.onHintCareerMode();

        Destroy(gameObject);
    }

    void normaliseScale()
    {
        Transform[] child = transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < child.Length; i++)
        {
            child[i].localScale = Vector3.one;
        }
        GameFuncShow.Instance.GameShowUpdate();
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void show()
    {
        // Assigning transform.parent keeps the world transform, which changes local scale, so
        // normaliseScale resets each active transform under this object, the root included, to
        // scale one.
        transform.parent = UIControlInMainMenu.instance.transform;
        normaliseScale();
    }

    private bool validateFormat()
    {
        string input = inputField.value;
        input = input.Trim();
        if (input.CompareTo(string.Empty) == 0 || input == null)
        {
            return false;
        }

        return true;
    }

}
