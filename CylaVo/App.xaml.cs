/*
 * Starts the Xamarin.Forms app: the constructor creates the stored-login table, shows the
 * user-selection page and resolves the HTTP and popup helpers from DependencyService. When the app
 * resumes on the master page, the session is checked again behind a loading popup.
 */
using CylaVo.Helpers;
using CylaVo.Models;
using CylaVo.View;
using System;
using System.Threading.Tasks;
using XFComponents.Ext;
using Xamarin.Forms;

namespace CylaVo
{
    public partial class App : Application
	{
        readonly HttpClientHelper _httpClientHelper;
        readonly PopupManager _popupManager;

        public App ()
		{
			InitializeComponent();

            StartDatabases();

            MainPage = new SelecionarUsuario();

            _httpClientHelper = DependencyService.Get<HttpClientHelper>();
            _popupManager = DependencyService.Get<PopupManager>();
        }

        void StartDatabases()
        {
            DatabaseHelper.GetConnection().CreateTable<UsuarioLoginModel>();
        }

        protected override void OnStart ()
		{
            // Only an empty string triggers this, so a GUID is generated only while the setting is
            // empty.
            if (SettingsKeys.UuidApp == "")
            {
                SettingsKeys.UuidApp = Guid.NewGuid().ToString();
            }
        }

		protected override async void OnResume ()
		{
            if (MainPage.GetType() == typeof(MasterPageView))
            {
                await _popupManager.LoadingPopup("Carregando...");

                await CheckLogin();

                _popupManager.ClosePopup();
            }
        }

        async Task CheckLogin()
        {
            var sessaoValida = await _httpClientHelper.ValidarSession();

            // A result of 0 sends the user back to user selection and blanks the session string.
            if (sessaoValida.Equals(0))
            {
                MainPage = new SelecionarUsuario();
                _httpClientHelper.Session = "";
            }
        }
    }
}
