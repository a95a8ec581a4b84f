// Stand-in for the Xamarin.Forms Android platform: Forms.Init, the activity, the WebView renderer and the phone's browser.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static string EnderecoNavegador { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            Device.PlatformServices = DispatchProxy.Create<IPlatformServices, Plataforma>();
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISystemResourcesProvider, Plataforma>());
            // Every alert is printed and answered true at once, whereas Xamarin.Forms on Android
            // shows a dialog and waits for the user.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (pagina, alerta) =>
            {
                Console.WriteLine("Alerta: " + alerta.Message);
                alerta.SetResult(true);
            });
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        public class Plataforma : DispatchProxy
        {
            protected override object Invoke(MethodInfo metodo, object[] args)
            {
                switch (metodo.Name)
                {
                    case "get_IsInvokeRequired": return false;
                    case "get_RequestedTheme": return OSAppTheme.Unspecified;
                    case "get_RuntimePlatform": return Device.Android;
                    case "BeginInvokeOnMainThread": ((Action)args[0])(); return null;
                    case "GetAssemblies": return AppDomain.CurrentDomain.GetAssemblies();
                    case "GetNamedSize": return 14.0;
                    case "GetUserStoreForApplication": return Create<IIsolatedStorageFile, Plataforma>();
                    case "GetDirectoryExistsAsync": return Task.FromResult(false);
                    case "CreateDirectoryAsync": return Task.CompletedTask;
                    case "GetSystemResources": return new ResourceDictionary();
                    // Only prints and records the address; Android would open it in another app.
                    case "OpenUriAction": Console.WriteLine("Navegador: " + (EnderecoNavegador = ((Uri)args[0]).OriginalString)); return null;
                }
                throw new NotImplementedException(metodo.Name);
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public Application Aplicativo { get; private set; }

        protected void LoadApplication(Application application)
        {
            Aplicativo = application;
            application.PropertyChanged += (sender, e) => application.MainPage.IsPlatformEnabled = true;
            application.MainPage.IsPlatformEnabled = true;
        }
    }

    public class WebViewRenderer
    {
        public WebView Element { get; private set; }

        public global::Android.Webkit.WebView Control { get; private set; }

        public void SetElement(WebView element)
        {
            Element = element;
            Control = new global::Android.Webkit.WebView();
            element.PropertyChanged += OnElementPropertyChanged;
        }

        /// <summary>
        /// Raises Navigating and, unless it is cancelled, Navigated with Success, without loading
        /// anything, unlike the real renderer, which loads the URL into the Android WebView.
        /// </summary>
        public void LoadUrl(string url)
        {
            var navegando = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            Element.SendNavigating(navegando);
            if (!navegando.Cancel)
                Element.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, navegando.Source, url, WebNavigationResult.Success));
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }
}
