using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UniWebViewMessage definition. It defines a struct to pass messages between web page and `UniWebView`.
/// </summary>
///
/// ## Overview
///
/// Since version 1.6.0, UniWebView supports communicating between web page and native code under iOS, Android.
/// This file defines `UniWebViewMessage` struct, which helps to parse the message receive from native code in a structured form.
/// 
/// A message is in the form of URL string, with UniWebView custom url scheme in `uniwebview`. For example, `uniwebview://path/to/resource?arg1=value`.
/// `UniWebViewMessage` parses this url string, and provides components value - including `scheme`, `path` and a dictionary of `args`, for you to do your own thing.
/// 
/// To enable a `UniWebView` instance to handle custom message and send back some JavaScript to "return", you need to listen to `OnMessageReceived` event.
/// Here is a very simple example: 
///
/// ```csharp
/// using UnityEngine;
/// using System.Collections;
/// 
/// // Attach this class to a GameObject, make sure the 'uniwebview.js' has been added to your web page.
/// public class MessageSample : MonoBehaviour {
///    UniWebView webView;
///    
///    void Start() {
///        // Very simple, just create a `UniWebView` instance and receive its message!
///        // In real world, I believe you will need to check other situations, such as whether the URL and scheme are correct.
///        webView = UniWebView.Instance();
///        webView.OnMessageReceived += (view, message) => {
///            // Show an alert with title and path of the message.
///            var title = message.args["title"];
///            var path = message.path;
///            webView.EvaluatingJavaScript("alert('Path is: " + path + "');");
///        };
///        webView.Load("path/to/message/test/index.html");
///    }
/// }
/// ```
/// 
/// Here is an example HTML page which you can use to test the message sample: 
/// 
/// ```html
/// <html>
/// <head>
/// <script type="text/javascript" src="uniwebview.js"></script>
/// </head>
/// <body>
/// <button 
/// type="button" 
/// onclick="ActionBasedMessaging.send('', { 'title': 'Hi there!' });">
/// Say Hello
/// </button>
/// </body>
/// </html>
/// ```
/// 
/// Enjoy communicating between web and native!
public struct UniWebViewMessage {
	/// Designated constructor of `UniWebViewMessage` receives a raw message string in the form of `uniwebview://path?arg1=value`,
	/// and parses it into detail components.
	/// 
	/// - parameter rawMessage: The raw message is in the form of `uniwebview://path?arg1=value`.
	public UniWebViewMessage(string rawMessage) :
	this() {
		// Kept as given so a handler can still inspect the original text after parsing.
		this.rawMessage = rawMessage;

		// Only // is not allowed in iOS, so just use it here.
		var messageParts = rawMessage.Split(new string[]{"://"}, System.StringSplitOptions.None);
		// With fewer than two parts there is no "://" at all, so scheme, path and args all stay
		// null and callers must not assume args exists.
		if (messageParts.Length >= 2) {
			scheme = messageParts[0];
			
			// This is very tricky in PC platform. PC trims all extra / in a URL, which makes it all the same as uniwebview://
			string executedString = string.Empty;
			for (int i = 1; i < messageParts.Length; i++)
			{
				executedString += (i > 1 ? "://" : "") + messageParts[i];
			}

			// Now split path and args.
			var components = executedString.Split("?"[0]);
			path = components[0].TrimEnd("/"[0]);
			args = new Dictionary<string, string>();
			
			if (components.Length > 1) {
				var argsString = components[1];
				var argsList = argsString.Split("&"[0]);
				foreach (var arg in argsList) {
					// A pair with no "=" is skipped; the value is all after the first "=".
					var argPair = arg.Split(new char[]{"="[0]}, 2);
					if (argPair.Length > 1) {
						// Only the value is unescaped, not the key; a repeated key keeps its last
						// value, so "x=1&x=2" gives x = "2".
						args[argPair[0]] = WWW.UnEscapeURL(argPair[1]);
					}
				}
			}
		} else {
			// Apparently, this should not happen. It has been checked when `UniWebView` anounce to send out the message event.
		}
	}
		
	/// Raw message string in the form of `uniwebview://path?arg1=value`. It is usually an empty string when direct construct method is used.
	public string rawMessage { get; private set; }
	
	/// Scheme part of a message. This should be always uniwebview in version 1.6 to 2.0.
	public string scheme { get; private set; }
	
	/// Path part of the raw messge. It defines the handler method to be called by UniWebView. Remember to add the `[UniWebViewMessageListener("PATH")]` attribute to your handler method.
	/// Otherwise, your handler will not be called.
	public string path { get; private set; }
	
	/// A collection of key-pair values of the args from raw message.
	public Dictionary<string, string> args { get; private set; }
}
