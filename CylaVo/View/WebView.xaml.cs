using System;
using System.IO;
using CylaVo.ViewModel;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace CylaVo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebView : ContentPage
    {
        readonly PopupManager _popupManager;

        string urlAtual;

        public WebView()
        {
            InitializeComponent();
            this.BindingContext = new WebViewModel();
            _popupManager = DependencyService.Get<PopupManager>();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back button, so this page never pops.
            return true;
        }

        private void WebViewUi_Navigating(object sender, WebNavigatingEventArgs e)
        {
            var extension = Path.GetExtension(e.Url);

            // Keeps in the view only URLs with no file extension that contain "galremex"; anything
            // else is cancelled below unless it contains "navigation.to".
            if (extension != "" || !e.Url.Contains("galremex"))
            {
                if (!e.Url.Contains("navigation.to"))
                {
                    e.Cancel = true;

                    // Office files go to the online viewer with the URL escaped, so its own query
                    // string stays part of the file's address.
                    if (extension == ".doc" || extension == ".docx" || extension == ".ppt" || extension == ".pptx" || extension == ".xls" || extension == ".xlsx")
                    {
                        AbrirPaginaNoNavegador("https://view.officeapps.live.com/op/view.aspx?src=" + Uri.EscapeDataString(e.Url));
                        return;
                    }

                    AbrirPaginaNoNavegador(e.Url);
                }
            }
        }

        async void AbrirPaginaNoNavegador(string url)
        {
            Device.OpenUri(new Uri(url)); 
        }

        private void WebViewUi_OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Closes every popup once a page finishes loading.
            _popupManager.CloseAllPopup();
        }
    }
}
