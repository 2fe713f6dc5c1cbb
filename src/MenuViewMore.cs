/*
 * Runs a two-panel menu view: a store list of scenario items missing from
 * Master.ScenariosAvailable, and a more-games list built either from downloaded text or from
 * built-in entries. InitView shows the first panel, empties both grids, schedules repos after 0.1
 * s and starts checkMoreGames, which ends by clearing grid1 and scheduling repos1. Store and More
 * only record nextPanel and start CrossFade. CrossFadeMiddle swaps the active panel and rebuilds
 * that panel's grid. Both builders link each new item's UIButtonKeysE into an up/down chain for
 * key navigation, starting at BtnStore or BtnMore and ending at BtnMore or BtnBack.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


#region UNITY3D views system

/// <summary>
/// grid and ScrollView belong to the store panel, while grid1 and ScrollView1 belong to the
/// more-games panel; the two builders never touch each other's grid.
/// </summary>
public class MenuViewMore : MenuView
{
    /// <summary>
    /// Panels[0] is the panel shown on open, and Store and More look up entries by GameObject name,
    /// so the list must hold objects named "Store" and "Moregames".
    /// </summary>
    public List<GameObject> Panels;
    public MenuCrossFade CrossFade;

    public UIScrollView ScrollView;
    public GameObject grid;
    public UILabel LblAds;
    public GameObject BtnStore;
    public GameObject BtnMore;
    public GameObject BtnBack;

    public UIScrollView ScrollView1;
    public GameObject grid1;

    /// <summary>
    /// The panel currently shown; CrossFadeMiddle hides it before showing nextPanel.
    /// </summary>
    protected GameObject ActivePanel;
    /// <summary>
    /// The target panel chosen by Store or More and read by CrossFadeMiddle when the crossfade
    /// reaches its middle.
    /// </summary>
    private GameObject nextPanel;
    /// <summary>
    /// Raw text from the last successful download; while it is empty, repos1 falls back to its
    /// built-in entries.
    /// </summary>
    protected string moregames = string.Empty;
    
    /// <summary>
    /// Static, so it can be set before this view is loaded; Back returns to the view it names, or
    /// to "Home" when it is empty.
    /// </summary>
    public static string SourceMenu = string.Empty;
    /// <summary>
    /// When empty, repos offers every missing scenario and every missing bundle; when set, only
    /// that scenario and the bundle that contains it.
    /// </summary>
    public static string ProductID = string.Empty;

    public override void InitView()
    {
        base.InitView();

        // Hide every panel, then show only the first, so the view always opens on Panels[0]
        // whatever was left active the last time.
        foreach (GameObject go in Panels)
            go.SetActive(false);
        ActivePanel = Panels[0];
        ActivePanel.SetActive(true);

        // Children are collected into a list first and destroyed afterwards, so the loop over
        // grid.transform never runs while its children are being removed.
        List<GameObject> children = new List<GameObject>();
        foreach (Transform child in grid.transform)
            children.Add(child.gameObject);
        foreach (GameObject child in children)
            NGUITools.Destroy(child);
        LblAds.enabled = Master.Ads;

        // Invoke calls repos by its name after 0.1 s, so renaming the method breaks this call
        // without a compile error.
        Invoke("repos", 0.1f);

        children = new List<GameObject>();
        foreach (Transform child in grid1.transform)
            children.Add(child.gameObject);
        foreach (GameObject child in children)
            NGUITools.Destroy(child);

        // The coroutine rebuilds grid1 when it finishes, so the more-games list is filled even
        // offline or after a failed download.
        StartCoroutine(checkMoreGames());
    }

    /// <summary>
    /// Each added item's button gets selectOnUp set to lastBtn, lastBtn's selectOnDown set to it,
    /// and then becomes lastBtn. Example: with only Artic owned and ProductID empty, the items are
    /// Canyon, Arc, Vulcano, ArcVulcano and the final item, so the chain runs BtnStore, Canyon,
    /// Arc, Vulcano, ArcVulcano, final item, BtnMore. CanyonArtic is left out because Artic is
    /// owned.
    /// </summary>
    private void repos()
    {
        UIButtonKeysE lastBtn = BtnStore.GetComponent<UIButtonKeysE>();
        GameObject obj;

        // With no ProductID, each of the four scenarios missing from Master.ScenariosAvailable
        // gets its own item, in a fixed order, before any bundle.
        if (string.IsNullOrEmpty(ProductID))
        {
            //////////////////////////////////
            // ADD CANYON INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Canyon"))
            {
                obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                obj.GetComponent<StoreBox>().LoadItem("Canyon", false);
                obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
            }

            //////////////////////////////////
            // ADD ARTIC INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Artic"))
            {
                obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                obj.GetComponent<StoreBox>().LoadItem("Artic", false);
                obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
            }

            //////////////////////////////////
            // ADD ARC INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Arc"))
            {
                obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                obj.GetComponent<StoreBox>().LoadItem("Arc", false);
                obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
            }

            //////////////////////////////////
            // ADD VULCANO INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Vulcano"))
            {
                obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                obj.GetComponent<StoreBox>().LoadItem("Vulcano", false);
                obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
            }

            //////////////////////////////////
            // ADD CANYON ARTIC INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Canyon"))
            {
                // A bundle is offered only while neither of its two scenarios is owned; owning
                // either one hides it.
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Artic"))
                {
                    obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                    obj.GetComponent<StoreBox>().LoadItem("CanyonArtic", false);
                    obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                    lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                    lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
                }
            }

            //////////////////////////////////
            // ADD ARC VULCANO INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == "Arc"))
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Vulcano"))
                {
                    obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                    obj.GetComponent<StoreBox>().LoadItem("ArcVulcano", false);
                    obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                    lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                    lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
                }
            }
        }
        else
        {
            //////////////////////////////////
            // ADD SCENARIO INFO
            //////////////////////////////////
            if (!Master.ScenariosAvailable.Any(a => a.ID == ProductID))
            {
                // With a ProductID, its own item appears only if it is not owned, and only the
                // bundle containing it is considered. Example: ProductID "Artic" with nothing
                // owned adds Artic and then CanyonArtic, while ArcVulcano is skipped because
                // ProductID is neither Arc nor Vulcano.
                obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                obj.GetComponent<StoreBox>().LoadItem(ProductID, false);
                obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
            }

            //////////////////////////////////
            // ADD CANYON ARTIC INFO
            //////////////////////////////////
            if (ProductID == "Canyon" || ProductID == "Artic")
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Canyon"))
                {
                    if (!Master.ScenariosAvailable.Any(a => a.ID == "Artic"))
                    {
                        obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                        obj.GetComponent<StoreBox>().LoadItem("CanyonArtic", false);
                        obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                        lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                        lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
                    }
                }
            }

            //////////////////////////////////
            // ADD ARC VULCANO INFO
            //////////////////////////////////
            if (ProductID == "Arc" || ProductID == "Vulcano")
            {
                if (!Master.ScenariosAvailable.Any(a => a.ID == "Arc"))
                {
                    if (!Master.ScenariosAvailable.Any(a => a.ID == "Vulcano"))
                    {
                        obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
                        obj.GetComponent<StoreBox>().LoadItem("ArcVulcano", false);
                        obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                        lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                        lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
                    }
                }
            }
        }

        // This last item is loaded with true as its second argument, and it is added in both
        // branches whenever at least one of the four scenarios is missing. With all four owned, no
        // item is added at all, and BtnStore links straight down to BtnMore.
        if (!Master.ScenariosAvailable.Any(a => a.ID == "Canyon") ||
            !Master.ScenariosAvailable.Any(a => a.ID == "Artic") ||
            !Master.ScenariosAvailable.Any(a => a.ID == "Arc") ||
            !Master.ScenariosAvailable.Any(a => a.ID == "Vulcano"))
        {
            obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/StoreItem"));
            obj.GetComponent<StoreBox>().LoadItem("it.cyvavan.f18carrierlandingiipro", true);
            obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
            lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
        }

        // Closes the chain into BtnMore from whichever button came last, which is BtnStore itself
        // when no item was added.
        lastBtn.selectOnDown = BtnMore.GetComponent<UIButtonKeysE>();

        // Reposition lays out the newly added children, and ResetPosition returns the scroll view
        // to its starting position.
        grid.GetComponent<UIGrid>().Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Switches to the store panel. First throws InvalidOperationException if no panel is named
    /// "Store". The panel switch itself waits for CrossFadeMiddle.
    /// </summary>
    public void Store()
    {
        nextPanel = Panels.First(a => a.name == "Store");
        CrossFade.CrossFade();
    }

    /// <summary>
    /// Switches to the more-games panel the same way; a panel named "Moregames" must exist or First
    /// throws.
    /// </summary>
    public void More()
    {
        nextPanel = Panels.First(a => a.name == "Moregames");
        CrossFade.CrossFade();
    }

    /// <summary>
    /// Rebuilds the grid of the newly shown panel on each switch. Any panel not named "Store" is
    /// treated as the more-games panel and gets grid1 rebuilt.
    /// </summary>
    private void CrossFadeMiddle()
    {
        if (ActivePanel != null)
            ActivePanel.SetActive(false);
        ActivePanel = nextPanel;
        ActivePanel.SetActive(true);

        if (ActivePanel.name == "Store")
        {
            List<GameObject> children = new List<GameObject>();
            foreach (Transform child in grid.transform)
                children.Add(child.gameObject);
            foreach (GameObject child in children)
                NGUITools.Destroy(child);

            // repos reads ProductID and Master.ScenariosAvailable when it runs, so the store list
            // reflects any changes to them since the last build.
            Invoke("repos", 0.1f);
        }
        else
        {
            List<GameObject> children = new List<GameObject>();
            foreach (Transform child in grid1.transform)
                children.Add(child.gameObject);
            foreach (GameObject child in children)
                NGUITools.Destroy(child);

            // repos1 uses whatever moregames holds at this moment. If the download is still
            // running, the built-in list is shown first and replaced when checkMoreGames finishes.
            Invoke("repos1", 0.1f);
        }
    }

    ///////////////////////////////////////////////////////////////
    // MORE

    public void Back()
    {
        // IsNullOrEmpty sends both null and an empty SourceMenu to "Home".
        if (string.IsNullOrEmpty(SourceMenu))
            MenuMaster.instance.LoadView("Home");
        else
            MenuMaster.instance.LoadView(SourceMenu);
    }

    /// <summary>
    /// Downloads only when some network is reachable. The file name is built from the lowercase
    /// eMarket name, with "pro_" added outside lite builds. Example: Market GOOGLE in a non-lite
    /// build requests more_pro_google.txt.
    /// </summary>
    private IEnumerator checkMoreGames()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            string credits_url = string.Empty;
            if (Master.LiteVersion)
                credits_url = string.Format("http://f18carrierlandingii.rortosservices.example/f18ii/more_{0}.txt", Master.Market.ToString().ToLower());
            else
                credits_url = string.Format("http://f18carrierlandingii.rortosservices.example/f18ii/more_pro_{0}.txt", Master.Market.ToString().ToLower());

            WWW w = new WWW(credits_url);

            float duration = 0.0f;
            // Polls once per frame until the request is done, an error appears or 30 s pass.
            // duration sums Time.deltaTime, so it measures scaled game time, not wall-clock time.
            while (!w.isDone && duration < 30.0f && w.error == null)
            {
                duration += Time.deltaTime;
                yield return 0;
            }

            // The text is kept only when there is no error and the loop stopped before the 30 s
            // limit; otherwise moregames keeps its earlier value.
            if (w.error == null && duration < 30.0f)
            {
                moregames = w.text;
            }
            else
            {
                Debug.Log(w.error);
            }
            // Also ends a request still running after the timeout.
            w.Dispose();
        }

        // Runs whether or not the download worked, and an empty moregames makes repos1 show the
        // built-in list. moregames is never cleared, so a later failed fetch keeps the text from
        // an earlier successful one. The grid may already hold the list that a switch to the
        // more-games panel built during the download.
        foreach (Transform child in grid1.transform.Cast<Transform>().ToList())
            NGUITools.Destroy(child.gameObject);
        // Invoke calls repos1 by its name, like repos in InitView.
        Invoke("repos1", 0.1f);
    }

    /// <summary>
    /// Builds grid1 as a chain from BtnMore down to BtnBack. The fixed first entry is added in both
    /// branches, and after it come either three built-in entries whose links depend on
    /// Master.Market or one item per usable downloaded line.
    /// </summary>
    private void repos1()
    {
        UIButtonKeysE lastBtn = BtnMore.GetComponent<UIButtonKeysE>();
        GameObject obj;
        string url = "http://www.cyvavan.example";

        if (string.IsNullOrEmpty(moregames))
        {
            url = "http://www.cyvavan.example";
            obj = NGUITools.AddChild(grid1, (GameObject)Resources.Load("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 Carrier Landing II MAC OSX", "The most advanced flight system ever.\nFor Mac OSX with mobile remote support.", url);
            // GetComponentsInChildren with true also finds buttons on inactive children; index 0
            // is the first one found, and the prefab must contain at least one or indexing throws.
            obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            // Each switch picks the store link for the current market; any market without its own
            // case gets the default link.
            switch (Master.Market)
            {
                case eMarket.APPLE:
                    url = "https://itunes.apple.com/app/airfighters-pro-cyvavan/id802954446";
                    break;

                case eMarket.GOOGLE:
                    url = "https://play.google.com/store/apps/details?id=it.cyvavan.airfighterspro";
                    break;

                case eMarket.AMAZON:
                    url = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.airfighterspro";
                    break;

                case eMarket.MAC:
                    url = "https://itunes.apple.com/app/airfighters-pro-cyvavan/id802954446";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }

            obj = NGUITools.AddChild(grid1, (GameObject)Resources.Load("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("af_128", "AIRFIGHTERS", "The most advanced fighter plane flight simulator.", url);
            obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            switch (Master.Market)
            {
                case eMarket.APPLE:
                    url = "http://itunes.apple.com/app/historical-landings/id638728858";
                    break;

                case eMarket.GOOGLE:
                    url = "https://play.google.com/store/apps/details?id=it.cyvavan.historicallandings";
                    break;

                case eMarket.AMAZON:
                    url = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.historicallandings";
                    break;

                case eMarket.MAC:
                    url = "http://itunes.apple.com/app/historical-landings/id638728858";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }

            obj = NGUITools.AddChild(grid1, (GameObject)Resources.Load("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("hl_128", "HISTORICAL LANDINGS", "Immerse yourself in the flight historical atmospher.", url);
            obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            switch (Master.Market)
            {
                case eMarket.APPLE:
                    url = "http://itunes.apple.com/app/hms-destroyer-lite/id512723564";
                    break;

                case eMarket.GOOGLE:
                    url = "https://play.google.com/store/apps/details?id=it.cyvavan.hmsdestroyerlite";
                    break;

                case eMarket.AMAZON:
                    url = "http://www.amazon.com/gp/mas/dl/android?p=it.cyvavan.hmsdestroyerlite";
                    break;

                case eMarket.MAC:
                    url = "http://itunes.apple.com/app/hms-destroyer-lite/id512723564";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }

            obj = NGUITools.AddChild(grid1, (GameObject)Resources.Load("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("hms_128", "Battleship Destroyer", "Gyroscopic 3D naval warfare simulator. ", url);
            obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
        }
        else
        {
            url = "http://www.cyvavan.example";
            obj = NGUITools.AddChild(grid1.gameObject, (GameObject)Resources.Load("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 Carrier Landing II MAC OSX", "The most advanced flight system ever.\nFor Mac OSX with mobile remote support.", url);
            obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];

            // Each line is split on ';' and must have at least four fields, which go to LoadItem
            // in order. Extra fields are ignored, and shorter lines, such as a blank trailing
            // line, are skipped. Example: "a;b;c;d;e" adds one item from a, b, c and d.
            string[] entries = moregames.Split('\n');
            foreach (string entry in entries)
            {
                string[] entryvalue = entry.Split(';');
                if (entryvalue.Length < 4)
                    continue;
                obj = NGUITools.AddChild(grid1, (GameObject)Resources.Load("Menu/MoreItem"));
                obj.GetComponent<MoreBox>().LoadItem(entryvalue[0], entryvalue[1], entryvalue[2], entryvalue[3]);
                obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
                lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            }
        }
        // Links the last item and BtnBack in both directions. With no usable downloaded lines, the
        // last item is the fixed first entry.
        lastBtn.selectOnDown = BtnBack.GetComponent<UIButtonKeysE>();
        BtnBack.GetComponent<UIButtonKeysE>().selectOnUp = lastBtn;

        grid1.GetComponent<UIGrid>().Reposition();
        ScrollView1.ResetPosition();
    }
}

#endregion
