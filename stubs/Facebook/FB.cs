// Stand-in for the sharing SDK (Facebook.Unity): no network here. A share before Init answers
// with an error; after Init the callback gets a result neither cancelled nor errored, and the
// text is kept and the share logged.
using System;

namespace Facebook.Unity
{
    public interface IShareResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public static class FB
    {
        public static bool IsInitialized;
        public static string LastText;
        public static Action<string> Log = _ => { };

        public static void Init(Action onInitComplete, Action<bool> onHideUnity) => IsInitialized = true;

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action<IShareResult> callback)
        {
            if (!IsInitialized)
            {
                callback(new Result { Error = "FB.Init has not been called" });
                return;
            }
            LastText = contentDescription;
            Log(contentURL + " " + contentTitle + ": " + contentDescription);
            callback(new Result());
        }

        class Result : IShareResult
        {
            public bool Cancelled { get; set; }
            public string Error { get; set; }
        }
    }
}
