/*
 * Shows a shared link in a native web view of fixed size 320 by 430 at the origin, with at most
 * one view open at a time.
 */
using UnityEngine;

public class ViewControllerManager : MonoBehaviour {
	
	private const int posX 		= 0;
	private const int posY 		= 0;
	private const int width 	= 320; 
	private const int height 	= 430;

	public WebViewController webViewController;
		
	public void Share(string link)
	{
		// Releases any earlier view before creating the next one.
		Destroy();
		webViewController = WebViewController.Create(posX, posY, width, height, link);
		if(webViewController != null)
			webViewController.Push();
	}
	
	void OnDestroy()
	{
		Destroy();
	}
	
	/// <summary>
	/// Pop clears Visible, so Dispose only sends the release and does not pop a second time.
	/// </summary>
	private void Destroy()
	{
		if(webViewController != null)
		{
			webViewController.Pop();
			webViewController.Dispose();
			webViewController = null;
		}
	}
}
