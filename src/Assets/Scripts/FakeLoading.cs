/*
 * After Awake it adds Time.deltaTime each Update, and once a second has passed it loads MainMenu
 * and destroys its own object. DontDestroyOnLoad marks it to outlive scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * Loading screen on the way back to MainMenu
 * */
public class FakeLoading : MonoBehaviour
{
    public static FakeLoading instance;

    float time = 0;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time >= 1f)
        {
            SceneManager.LoadScene("MainMenu");
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        instance = null;
    }
}
