/*
 * Builds a standalone more-games list. InitView empties the grid and starts checkMoreGames, which
 * tries to download a per-market list and then schedules repos 0.1 s later in every case. repos
 * fills the grid from the downloaded lines or, when nothing was downloaded, from five built-in
 * entries whose links depend on Master.Market, and it chains their UIButtonKeysE buttons in a loop
 * that starts and ends at BtnBack. Home returns to the "Home" view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#region UNITY3D views system

public class MenuViewMoregames : MenuView
{
    public UIScrollView ScrollView;
    public GameObject grid;
    public GameObject BtnBack;

    /// <summary>
    /// Stays empty when offline, after an error or after the 30 s limit, and then repos uses the
    /// built-in entries.
    /// </summary>
    protected string moregames = string.Empty;

	public override void InitView()
	{
		base.InitView();

		// Children are collected first and destroyed afterwards, so the loop over grid.transform
		// never runs while its children are being removed.
		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in grid.transform)
			children.Add(child.gameObject);
		foreach (GameObject child in children)
			NGUITools.Destroy (child);

        // This is the only path to repos, so the grid stays empty until the coroutine finishes,
        // even when offline.
        StartCoroutine(checkMoreGames());
	}

    /// <summary>
    /// Skips the request when no network is reachable, polls once per frame for up to 30 s of
    /// scaled game time, and keeps the text only when the request finished without an error.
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
            while (!w.isDone && duration < 30.0f && w.error == null)
            {
                duration += Time.deltaTime;
                yield return 0;
            }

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

        // Runs in every case, including no network, so the grid is always filled; repos is called
        // by its name.
        Invoke("repos", 0.1f);
    }

    /// <summary>
    /// The chain wraps around BtnBack: the first item's selectOnUp and the last item's selectOnDown
    /// both point to BtnBack, and BtnBack links back to them.
    /// </summary>
    private void repos()
    {
        UIButtonKeysE lastBtn = BtnBack.GetComponent<UIButtonKeysE>();
        GameObject obj;
        string url = "http://www.cyvavan.example";

        if (string.IsNullOrEmpty(moregames))
        {
            // The first two built-in entries get a store link only for MAC; every other market
            // gets the default link.
            switch (Master.Market)
            {
                case eMarket.MAC:
                    url = "https://itunes.apple.com/app/id890388924";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }
            obj = NGUITools.AddChild(grid, Resources.Load<GameObject>("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 CARRIER LANDING II PRO", "Mobile version with remote control for MAC", url);
            // GetComponentInChildren without true skips inactive children, unlike the lookups for
            // the second entry, which include them.
            obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
            lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();

            switch (Master.Market)
            {
                case eMarket.MAC:
                    url = "https://itunes.apple.com/app/id900404152";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }            
            obj = NGUITools.AddChild(grid, Resources.Load<GameObject>("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("el_128", "EXTREME LANDINGS", "Take the real control.", url);
            obj.GetComponentsInChildren<UIButtonKeysE>(true)[0].selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];
            lastBtn = obj.GetComponentsInChildren<UIButtonKeysE>(true)[0];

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
                    url = "https://itunes.apple.com/app/id802954446";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }

            obj = NGUITools.AddChild(grid, Resources.Load<GameObject>("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("af_128", "AIRFIGHTERS", "The most advanced fighter plane flight simulator.", url);
            obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
            lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();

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
                    url = "http://itunes.apple.com/app/id638728858";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }

            obj = NGUITools.AddChild(grid, Resources.Load<GameObject>("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("hl_128", "HISTORICAL LANDINGS", "Immerse yourself in the flight historical atmospher.", url);
            obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
            lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();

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
                    url = "http://itunes.apple.com/app/id490622263";
                    break;

                default:
                    url = "http://www.cyvavan.example";
                    break;
            }

            obj = NGUITools.AddChild(grid, Resources.Load<GameObject>("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("hms_128", "Battleship Destroyer", "Gyroscopic 3D naval warfare simulator. ", url);
            obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
            lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
        }
        else
        {
            // The downloaded branch starts with a fixed entry whose title and text differ from the
            // first built-in one. It then adds one item per line that has at least four ';'
            // fields.
            url = "http://www.cyvavan.example";
            obj = NGUITools.AddChild(grid, (GameObject)Resources.Load("Menu/MoreItem"));
            obj.GetComponent<MoreBox>().LoadItem("f18ii_128", "F18 Carrier Landing II MAC OSX", "The most advanced flight system ever.\nFor Mac OSX with mobile remote support.", url);
            obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
            lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
            lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();

            string[] entries = moregames.Split('\n');
            foreach (string entry in entries)
            {
                string[] entryvalue = entry.Split(';');
                if (entryvalue.Length < 4)
                    continue;
                obj = NGUITools.AddChild(grid, Resources.Load<GameObject>("Menu/MoreItem"));
                obj.GetComponent<MoreBox>().LoadItem(entryvalue[0], entryvalue[1], entryvalue[2], entryvalue[3]);
                obj.GetComponentInChildren<UIButtonKeysE>().selectOnUp = lastBtn;
                lastBtn.selectOnDown = obj.GetComponentInChildren<UIButtonKeysE>();
                lastBtn = obj.GetComponentInChildren<UIButtonKeysE>();
            }
        }
        // Closes the loop by linking the last item and BtnBack in both directions.
        lastBtn.selectOnDown = BtnBack.GetComponent<UIButtonKeysE>();
        BtnBack.GetComponent<UIButtonKeysE>().selectOnUp = lastBtn;

        grid.GetComponent<UIGrid>().Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Always goes to "Home", unlike MenuViewMore.Back, which uses SourceMenu.
    /// </summary>
    public void Home()
    {
        MenuMaster.instance.LoadView("Home");
    }
}

#endregion
