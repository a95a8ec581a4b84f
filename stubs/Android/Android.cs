// Stand-in for the Android and Firebase bindings: only the members the Droid project uses.
using System;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    public class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { }
    }

    public class Activity
    {
        public void Criar() => OnCreate(null);

        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
    }

    public class Service { }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Runtime
{
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Webkit
{
    public class WebView
    {
        public WebSettings Settings { get; } = new WebSettings();
    }

    /// <summary>
    /// As a record, its ToString lists the property values, unlike Android's WebSettings;
    /// SetSupportZoom here ignores its argument.
    /// </summary>
    public record WebSettings
    {
        public bool AllowUniversalAccessFromFileURLs { get; set; }

        public bool BuiltInZoomControls { get; set; }

        public bool DisplayZoomControls { get; set; }

        public void SetSupportZoom(bool support) { }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh() { }
    }

    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token { get; set; }
    }
}
