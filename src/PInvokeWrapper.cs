/*
 * Sends numbered commands with string arguments to native code linked into the app itself (the
 * __Internal import), returning the native reply as a string. It can also ask the native side to
 * deliver a query result to a named object and method.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;

/// <summary>
/// Values are sent as integer positions starting at 0, so reordering or inserting members changes
/// what native code receives.
/// </summary>
public enum MessageType : int
{
	CreateWebView,
	PushView,
	PopView,
	ReleaseObject,
	ShowAlert,
	OpenStore,
	CloseStore,
	OpenMusic,
	OpenMusicStore,
	ShowLoadingScreen,
	HideLoadingScreen,
	PlayVideo,
	PlayVideoFullscreen,
	SendEmail,
	GetUDID
}

public class PInvokeWrapper
{
	/* since all native code should be included inside these functions
	 * it's not needed any additional declaration via 'extern'
	 */
	[DllImport ("__Internal")]
	private static extern IntPtr _SendMessage (int type, int argc, string[] argv);
	
	[DllImport ("__Internal")]
	private static extern void _QueryResultAt (string objName, string methodName, int type, int argc, string[] argv);
	
	public static string SendMessage (MessageType type, params string[] args)
	{
		// The array goes over with its length; thanks to params, a call without extra arguments
		// sends an empty array.
		IntPtr valuePtr = _SendMessage ((int)type, args.Length, args);
		return Marshal.PtrToStringAuto (valuePtr);
	}
	
	public static void QueryResultAt (PInvokeCallback callback, QueryType type, params string[] args)
	{
		// The callback's target must be a MonoBehaviour; its GameObject name and the method name
		// are passed as strings instead of the delegate.
		_QueryResultAt (((MonoBehaviour)callback.Target).name, callback.Method.Name, (int)type, args.Length, args);
	}
}
