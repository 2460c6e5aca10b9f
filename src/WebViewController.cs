/*
 * Native web view controller created through the base factory, with position, size and URL sent as
 * string arguments.
 */
using UnityEngine;

public class WebViewController : UIViewController
{
	
	private WebViewController(UIViewController viewController) : base(viewController.HViewController)
	{
	}

	public static WebViewController Create (int x, int y, int width, int height, string url)
	{
		UIViewController viewController = UIViewController.Create(MessageType.CreateWebView, x.ToString(), y.ToString(), width.ToString(), height.ToString(), url);
		
		// The temporary base object is discarded; its handle now belongs to this new object, and
		// only this object should be disposed.
		if(viewController != null)
			return new WebViewController(viewController);
		
		return null;
	}
}
