/*
 * Code-behind for the menu page, with compiled XAML. Tapping Sair replaces the main page with the
 * user picker and empties the shared session in HttpClientHelper.
 */
using System;
using CylaVo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CylaVo.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterMenu : ContentPage
    {
        public MasterMenu()
        {
            InitializeComponent();
        }

        void BtnSair_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new SelecionarUsuario();
            DependencyService.Get<HttpClientHelper>().Session = "";
        }
    }
}
