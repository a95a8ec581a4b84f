/*
 * Backs the web page. Title is the logged-in user's name. Url starts at the portal with the
 * current session and switches to the notifications page on CmdOpenNotifications. Url raises a
 * change notice so the bound WebView follows it.
 */
using CylaVo.Helpers;
using CylaVo.Utils.Constants;
using Xamarin.Forms;

namespace CylaVo.ViewModel
{
    public class WebViewModel : BindableObject
    {
        readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
        string _url;

        public string Title => _httpClientHelper.UsuarioLogado.Nome;

        public string IconeNotification => "notificacao.png";

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                OnPropertyChanged();
            }
        }

        public Command CmdOpenNotifications { get; }

        public WebViewModel()
        {
            Url = ApiConstants.ProtocoloApi + "portal?session=" + _httpClientHelper.Session;
            CmdOpenNotifications = new Command(() => Url = ApiConstants.ProtocoloApi + "notificacoes?session=" + _httpClientHelper.Session);
        }
    }
}
