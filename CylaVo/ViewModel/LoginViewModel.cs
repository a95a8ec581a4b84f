/*
 * Backs the login form. CmdLogar logs in through the shared HttpClientHelper; on failure it alerts
 * and shows the inputs again, and on success it saves the user in SQLite and opens the main page.
 * IsLogando drives IsHiddenInputs, so both change notices go out together.
 */
using CylaVo.Helpers;
using CylaVo.View;
using Xamarin.Forms;

namespace CylaVo.ViewModel
{
    public class LoginViewModel : BindableObject
    {
        readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
        bool _isLogando;

        public string Usuario { get; set; }

        public string Senha { get; set; }

        public bool IsHiddenInputs => !IsLogando;

        public bool IsLogando
        {
            get => _isLogando;
            set
            {
                _isLogando = value;
                OnPropertyChanged();
                // IsHiddenInputs is computed, so without this notice bound views would keep its
                // old value.
                OnPropertyChanged(nameof(IsHiddenInputs));
            }
        }

        public Command CmdLogar { get; }

        public Command CmdFechar { get; } = new Command(() => Application.Current.MainPage = new SelecionarUsuario());

        public LoginViewModel()
        {
            CmdLogar = new Command(async () =>
            {
                IsLogando = true;
                var usuario = await _httpClientHelper.Logar(Usuario, Senha);
                if (usuario == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Login", "Usuário ou senha inválidos.", "OK");
                    IsLogando = false;
                    return;
                }
                // Because Usuario is the primary key, a user saved earlier is overwritten with the
                // fresh data.
                DatabaseHelper.GetConnection().InsertOrReplace(usuario);
                Application.Current.MainPage = new MasterPageView();
            });
        }
    }
}
