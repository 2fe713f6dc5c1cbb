using UnityEngine;

/// <summary>
/// The scene's view switcher. Views are the MenuView objects below it, found by their object
/// name. LoadView hides the active view's content at once (PreCloseView) and on the next frame
/// closes it and opens the new one; LoadViewImmediate switches at once. Frames are counted in
/// real time, so switching also works while the game's time is stopped.
/// </summary>
public class MenuMaster : MonoBehaviour
{
    public static MenuMaster instance;

    /// <summary>
    /// The loading screen. Once shown, the scene Master.SelectedSceneName is loaded.
    /// </summary>
    public GameObject Loading;

    /// <summary>
    /// The view opened when the scene starts (empty: none). In the menu scene a view named by
    /// Master.ActiveMenu is opened instead.
    /// </summary>
    public string FirstView = "Home";

    [HideInInspector]
    public MenuView ActiveMenuView;

    private string pendingView;
    private bool loadingStarted;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Every view but one already opened starts closed, and the loading screen hidden.
        foreach (MenuView view in GetComponentsInChildren<MenuView>(true))
        {
            if (view != ActiveMenuView)
            {
                view.gameObject.SetActive(false);
            }
        }
        if (Loading != null)
        {
            Loading.SetActive(false);
        }

        if (!string.IsNullOrEmpty(Master.ActiveMenu) && GetView(Master.ActiveMenu) != null)
        {
            LoadViewImmediate(Master.ActiveMenu);
        }
        else if (!string.IsNullOrEmpty(FirstView))
        {
            LoadViewImmediate(FirstView);
        }

        // The menu's music: its opening clip once, then its loop.
        if (Application.loadedLevelName == "menu")
        {
            MenuMusic.instance.PlayClips(0, 1);
        }
    }

    void Update()
    {
        if (pendingView != null)
        {
            string name = pendingView;
            pendingView = null;
            LoadViewImmediate(name);
        }

        if (Loading != null && Loading.activeSelf && !loadingStarted)
        {
            loadingStarted = true;
            PlaySceneLevel(Master.SelectedSceneName);
        }
    }

    /// <summary>
    /// The view named name below this object, inactive ones included; null when there is none.
    /// </summary>
    public MenuView GetView(string name)
    {
        foreach (MenuView view in GetComponentsInChildren<MenuView>(true))
        {
            if (view.gameObject.name == name)
            {
                return view;
            }
        }
        return null;
    }

    public void LoadView(string name)
    {
        if (ActiveMenuView != null)
        {
            ActiveMenuView.PreCloseView();
        }
        pendingView = name;
    }

    public void LoadViewImmediate(string name)
    {
        pendingView = null;
        if (ActiveMenuView != null)
        {
            ActiveMenuView.CloseView();
        }
        ActiveMenuView = GetView(name);
        ActiveMenuView.InitView();
    }

    /// <summary>
    /// Loads a scene with the game's time running and unpaused.
    /// </summary>
    public static void PlaySceneLevel(string levelName)
    {
        Time.timeScale = 1;
        Master.Paused = false;
        Application.LoadLevel(levelName);
    }
}
