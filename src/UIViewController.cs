/*
 * Wraps a native view controller known only by a handle. Create asks native code to build one and
 * parses the returned decimal address, and SendMessage forwards commands with that handle
 * prepended. Push, Pop and Dispose drive its lifecycle, with Visible recording a Push not yet
 * matched by a Pop so that Dispose can pop first.
 */
using UnityEngine;
using System;

public class UIViewController : IDisposable
{
	private IntPtr hViewController;
	private bool visible;
	
	protected UIViewController (IntPtr handle)
	{
		this.hViewController = handle;
		visible = false;
	}
	
	internal IntPtr HViewController {
		get { return hViewController; }
	}
	
	public bool Visible {
		get { return visible; }
	}

	public static UIViewController Create (MessageType type, params string[] args)
	{
		try 
		{
			IntPtr handle = CreateHandleFromString( PInvokeWrapper.SendMessage(type, args) );
			
			// A zero handle means native code built nothing. Callers then get null, as they also
			// do when the call or the parsing throws.
			if( handle == IntPtr.Zero )
			{
				Debug.LogWarning("Nao foi possivel criar o ViewController");
				return null;
			}
			
			return new UIViewController(handle);
			
		} catch(Exception ex)
		{
			Debug.LogError("Erro na criacao do ViewController: " + ex);
		}
		
		return null;	
	}
	
	private static IntPtr CreateHandleFromString(string ptr) 
	{
		// The native reply is read as a decimal Int64 address, which also holds a 32-bit one.
		return new IntPtr( Int64.Parse(ptr) );
	}
		
	protected string SendMessage (MessageType type, params string[] args)
	{
		
		// A disposed object has a zero handle, so any later command throws here.
		if (hViewController == IntPtr.Zero) {
			
			throw new NullReferenceException ("ViewController handle is null");
			
		}
			
		var nArgs = 0;
		if (args != null) {
			nArgs = args.Length;
		}
		
		string[] extendedArgs = new string[nArgs + 1];
		// The handle goes first, as decimal text, the same form Create parsed it from.
		extendedArgs[0] = hViewController.ToString();
	    Array.Copy(args, 0, extendedArgs, 1, args.Length);
			
		return PInvokeWrapper.SendMessage (type, extendedArgs);

	}
	
	public void Push ()
	{
		
		SendMessage (MessageType.PushView);
		visible = true;
	}
	
	public void Pop ()
	{
		
		SendMessage (MessageType.PopView);
		visible = false;
	}
	
	public void Dispose ()
	{
		
		Debug.Log ("Disposing of UIViewController");
		if (visible) {
			Pop ();
		}
        
		SendMessage (MessageType.ReleaseObject);		
		// Zeroing the handle makes later SendMessage calls throw instead of reaching the released
		// native object.
		this.hViewController = IntPtr.Zero;
	}
}
