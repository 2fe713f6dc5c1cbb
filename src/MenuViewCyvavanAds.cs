/*
 * Shows a promotional message whose content comes from a newline-separated list of key=value pairs
 * stored in PlayerPrefs under "CyvavanAds". InitView parses the list into a dictionary and fills
 * the title and description for the current language, falling back to english. It can also replace
 * the link target and start the LoadIcon coroutine to fetch an icon. LinkClick opens the link, and
 * NextClick loads the "menu" scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class MenuViewCyvavanAds : MenuView {
    public UILabel LblTitle;
    public UILabel LblDescription;
    public UITexture BtnTexture;
    protected string linkUrl = "http://www.flightstudio.example";

    public override void InitView() {
        base.InitView();
        string ads = PlayerPrefs.GetString("CyvavanAds");
        if (!String.IsNullOrEmpty(ads)) {
            // parse
            try {
                var dict = new Dictionary<string, string>();
                var lines = ads.Split('\n');
                foreach (string line in lines) {
                    if (line.Contains("=")) {
                        // Splits on every '=' and keeps only the first two pieces, so "a=b=c"
                        // stores key "a" with value "b". A repeated key makes Dictionary.Add
                        // throw, which sends control to the catch block.
                        dict.Add(line.Split('=')[0], line.Split('=')[1]);
                    }
                }
                string title = String.Empty;
                string description = String.Empty;
                // Looks up a key such as "title_" plus the current language, then "title_english";
                // if neither exists the title stays empty.
                if (dict.ContainsKey(String.Format("title_{0}", Master.CurrentLanguage))) {
                    title = dict[String.Format("title_{0}", Master.CurrentLanguage)];
                } else if (dict.ContainsKey(String.Format("title_{0}", "english"))) {
                    title = dict[String.Format("title_{0}", "english")];
                }
                if (dict.ContainsKey(String.Format("description_{0}", Master.CurrentLanguage))) {
                    description = dict[String.Format("description_{0}", Master.CurrentLanguage)];
                } else if (dict.ContainsKey(String.Format("description_{0}", "english"))) {
                    description = dict[String.Format("description_{0}", "english")];
                }
                // Without a "url" entry, linkUrl keeps its field default.
                if (dict.ContainsKey("url")) {
                    linkUrl = dict["url"];
                }
                LblTitle.text = title;
                LblDescription.text = description;
                if (dict.ContainsKey("icon")) {
                    StartCoroutine(LoadIcon(dict["icon"]));
                }
                // Records when the message was shown, as a tick count saved as a string.
                PlayerPrefs.SetString("CyvavanAdsViewedDate", DateTime.Now.Ticks.ToString());
            } catch (Exception ex) {
                Debug.Log(ex.ToString());
                // Any parse error removes the stored string, so later InitView calls skip parsing
                // until it is saved again.
                PlayerPrefs.DeleteKey("CyvavanAds");
            }
            Debug.Log(linkUrl);
        }
    }

    private IEnumerator LoadIcon(string icon) {
        WWW www = new WWW(icon);
        yield return www;
        // The texture is applied only when the download reports no error; setting the color to
        // opaque white shows it without tint.
        if (String.IsNullOrEmpty(www.error)) {
            BtnTexture.mainTexture = www.texture;
            BtnTexture.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void NextClick() {
        Application.LoadLevel("menu");
    }

    public void LinkClick() {
        Debug.Log(linkUrl);
        Application.OpenURL(linkUrl);
    }
}
