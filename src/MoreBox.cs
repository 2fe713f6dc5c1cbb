/*
 * Promo tile. LoadItem stores the icon name, title, description and link, and Start then loads the
 * icon: from the web through a WWW coroutine when the name contains http, and otherwise from
 * Resources under Menu/More. Clicking the tile opens Url.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;

public class MoreBox : MonoBehaviour
{
	public UITexture TexIcon;
	public UILabel LblTitle;
	public UILabel LblDescription;
	public string Url;
	
	private string iconName = string.Empty;
	
	/// <summary>
	/// LoadItem must run before this, or the icon name it sets is never used.
	/// </summary>
	void Start()
	{
		if (iconName.Contains("http"))
		{
			StartCoroutine(LoadIcon(iconName));
		}
		else
		{
			TexIcon.mainTexture = (Texture2D)Resources.Load(string.Format("Menu/More/{0}", iconName));
		}
	}
	
	public void LoadItem(string iconName, string title, string description, string url = "http://www.flightgames.example")
	{
		this.iconName = iconName;
		LblTitle.text = title;
		LblDescription.text = description;
		Url = url;
	}
	
	IEnumerator LoadIcon(string icon)
	{
		WWW www = new WWW(icon);
		yield return www;
		// If the download fails, the texture is left as it was.
		if (string.IsNullOrEmpty(www.error))
		{
			TexIcon.mainTexture = www.texture;
		}
	}
	
	public void ItemClick()
	{
		Application.OpenURL(Url);
	}
}
