/*
 * Fetches a house ad when the object starts and turns it into a clickable UITexture. loadbanner
 * splits the server reply on "-vg-": part 1 is kept as the click URL, and part 2 is downloaded as
 * the banner image. The image is then put into tempmat and shown. A click asks the click URL, with
 * "&givelink=1" added, for a link, and opens it only if IsWebLink accepts it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : MonoBehaviour
{
    public int timer = 0;
    public bool destroyads = false;
    private string bannerid = "YOUR_BANNER_ID";
    public int bwidth = 200;
    public int bheight = 166;
    public float bxp = 0.75f;
    public float byp = 0.4f;
    private Texture2D bannerimg;
    private string bannerurl;
    private bool loadedinfo = false;
    private float ratioscale = 0.0f;
    private float newObjectWidth = 0f;
    private float newObjectHeight = 0f;
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();


    void Start()
    {
        // The object needs at least four ancestors, or this chain hits a null parent.
        transform.parent.transform.parent.transform.parent.transform.parent.name = "housead";
        StartCoroutine(loadbanner());
    }


    void OnClick()
    {
        print("click");
        StartCoroutine(makeclick());
    }


	private IEnumerator loadbanner(){
		
		print (" loadhttp://adserver.example/md.request.php?s=" + bannerid + "&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW ("http://adserver.example/md.request.php?s=" + bannerid + "&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");

		yield return www;
		
		// The reply needs at least two separators, so "a-vg-b-vg-c" gives bannerurl "b" and image
		// URL "c".
		string[] arr = www.text.Split (new string[]{"-vg-"}, System.StringSplitOptions.None);
		
		bannerurl = arr [1];
		
		www = new WWW (arr [2]);

		// LoadImageIntoTexture resizes the texture to the downloaded image, so 300x250 is only a
		// starting size.
		bannerimg = new Texture2D(300,250, TextureFormat.RGB24, false);
		yield return www;
		www.LoadImageIntoTexture(bannerimg);
		
		
		print ("start " +Screen.width);
		
		
		newObjectWidth = bwidth;
		newObjectHeight = bheight;
		
		loadedinfo = true;
		
		
		print ("loadbanner");
		
		gameObject.AddComponent(typeof(UITexture));
		// tempmat must be assigned beforehand, because its mainTexture is written here.
		tempmat.mainTexture = bannerimg;
		gameObject.GetComponent<UITexture>().material = tempmat;
		gameObject.GetComponent<UITexture>().shader = null;
	}

	public Material tempmat = null;


	IEnumerator makeclick(){
		
		WWW www2 = new WWW (bannerurl + "&givelink=1");
		
		yield return www2;
		
		if (IsWebLink (www2.text))
			Application.OpenURL (www2.text);
	}

	/// <summary>
	/// Accepts only absolute http or https URIs, so a relative path or other scheme is never
	/// opened.
	/// </summary>
	private static bool IsWebLink(string link){
		System.Uri uri;
		return System.Uri.TryCreate (link, System.UriKind.Absolute, out uri)
			&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}


	void OnDestroy()
	{
		print ("bye ads");
	}
}
