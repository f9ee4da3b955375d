// Stand-in for Prime31 Facebook: not the real plugin; requests are recorded and answered locally.
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class Facebook
{
	public static Facebook instance = new();
	public List<string> posts = new();
	string nextError;

	public void postMessageWithLink(string message, string link, string linkName, Action<string, object> completionHandler)
		=> Answer("postMessageWithLink", message, completionHandler);

	/// <summary>
	/// The handler always gets a null result, unlike the Facebook Graph API, which answers with the
	/// requested data.
	/// </summary>
	public void graphRequest(string graphPath, HTTPVerb verb, Action<string, object> completionHandler)
		=> Answer("graphRequest", verb + " " + graphPath, completionHandler);

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
		=> Answer("postImage", message + " (" + (image == null ? 0 : image.Length) + " bytes)", completionHandler);

	void Answer(string call, string request, Action<string, object> handler)
	{
		Debug.Log("Facebook: " + call + " " + request);
		string error = TakeError();
		if (error == null)
			posts.Add(request);
		handler?.Invoke(error, null);
	}

	internal string TakeError()
	{
		string error = nextError;
		nextError = null;
		return error;
	}

	// Test-only: the next request fails with this error and is not recorded.
	public void FailNextRequest(string error) => nextError = error;

	// Test-only: replaces the instance with a fresh one.
	public static void Reset() => instance = new();
}

public static class FacebookCombo
{
	public static List<string> dialogs = new();
	static bool initialized;

	public static void init()
	{
		Debug.Log("FacebookCombo: init");
		initialized = true;
	}

	/// <summary>
	/// True once init has run, with no login; in the real plugin a valid session needs a Facebook
	/// login.
	/// </summary>
	public static bool isSessionValid() => initialized;

	/// <summary>
	/// Reports the share dialog's outcome at once, without showing any dialog, and passes a null
	/// result on success.
	/// </summary>
	public static void showDialog(string dialogType, Dictionary<string, string> options)
	{
		Debug.Log("FacebookCombo: showDialog " + dialogType);
		dialogs.Add(dialogType);
		string error = Facebook.instance.TakeError();
		FacebookManager.RaiseShareDialog(null, error == null ? null : new P31Error(error));
	}

	// Test-only: clears the session and recorded dialogs.
	public static void Reset()
	{
		initialized = false;
		dialogs.Clear();
	}
}

#pragma warning disable 0414 // events nothing here raises
public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<P31Error> loginFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<P31Error> reauthorizationFailedEvent;
	public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;
	public static event Action<P31Error> shareDialogFailedEvent;

	internal static void RaiseShareDialog(Dictionary<string, object> result, P31Error error)
	{
		if (error != null) shareDialogFailedEvent?.Invoke(error);
		else shareDialogSucceededEvent?.Invoke(result);
	}

	// Test-only: clears the events.
	public static void Reset()
	{
		sessionOpenedEvent = null;
		loginFailedEvent = null;
		reauthorizationSucceededEvent = null;
		reauthorizationFailedEvent = null;
		shareDialogSucceededEvent = null;
		shareDialogFailedEvent = null;
	}
}
