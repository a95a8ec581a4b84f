/*
 * Builds the user-selection page: it loads the XAML layout, shows a development-mode notice when
 * the service URL contains "dev", then binds a new SelecionarUsuarioViewModel.
 */
using CylaVo.Utils.Constants;
using CylaVo.ViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CylaVo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelecionarUsuario : XFComponents.Ext.ContentPageExt
    {
        public SelecionarUsuario()
        {
            // This must run first, because it creates verificadorModoDev before that label's Text
            // is set below.
            InitializeComponent();
            if ("https://www.service.example/app/".Contains("dev"))
            {
                this.verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }
            BindingContext = new SelecionarUsuarioViewModel();
        }
    }
}
