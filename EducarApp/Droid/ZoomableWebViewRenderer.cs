/*
 * Replaces the Android renderer for every Xamarin.Forms WebView with one that turns on built-in
 * zoom and on-screen zoom controls, and stops file URLs from accessing content of any origin.
 */
using EducarApp.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WebView), typeof(ZoomableWebViewRenderer))]

namespace EducarApp.Droid
{
    class ZoomableWebViewRenderer : WebViewRenderer
    {

        protected override void OnElementPropertyChanged(
            object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {

            // Control is null until the native WebView is created, so the settings are reapplied
            // on each property change once it exists.
            if (Control != null)
            {
                Control.Settings.BuiltInZoomControls = true;
                Control.Settings.DisplayZoomControls = true;
                Control.Settings.AllowUniversalAccessFromFileURLs = false;
                Control.Settings.SetSupportZoom(true);
            }
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
