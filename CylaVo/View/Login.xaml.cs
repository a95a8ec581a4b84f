/*
 * Builds the login page, flags development mode when the API protocol string contains "dev", and
 * binds the page to a new LoginViewModel.
 */
using System;
using CylaVo.Utils.Constants;
using CylaVo.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CylaVo.Helpers;

namespace CylaVo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login()
        {
            InitializeComponent();
            // This runs after InitializeComponent, because the verificadorModoDev label exists
            // only once the XAML has been loaded.
            if (ApiConstants.ProtocoloApi.Contains("dev"))
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            BindingContext = new LoginViewModel();
        }
    }
}
