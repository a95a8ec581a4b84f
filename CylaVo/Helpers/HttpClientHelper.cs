/*
 * Wraps the API calls. Logar posts the credentials with the stored UUID and push token, then keeps
 * the returned session and user. ValidarSession sends that session and parses the reply as a
 * number. The Dependency attribute lets DependencyService hand out one shared instance, so all
 * callers see the same Session.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using CylaVo.Models;
using CylaVo.Utils.Constants;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

[assembly: Dependency(typeof(CylaVo.Helpers.HttpClientHelper))]
namespace CylaVo.Helpers
{
    public class HttpClientHelper
    {
        readonly HttpClient _httpClient = new HttpClient();

        public string Session { get; set; } = "";

        public UsuarioLoginModel UsuarioLogado { get; private set; }

        public async Task<UsuarioLoginModel> Logar(string usuario, string senha)
        {
            var resposta = await _httpClient.PostAsync(ApiConstants.ProtocoloApi + "login", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["usuario"] = usuario,
                ["senha"] = senha,
                ["uuidApp"] = SettingsKeys.UuidApp,
                ["token"] = SettingsKeys.TokenPush,
            }));
            // A non-success status, such as refused credentials, gives null instead of an
            // exception.
            if (!resposta.IsSuccessStatusCode)
                return null;

            var json = JObject.Parse(await resposta.Content.ReadAsStringAsync());
            Session = (string)json["Session"];
            UsuarioLogado = json.ToObject<UsuarioLoginModel>();
            // Keeps the typed password so the saved user can log in again later.
            UsuarioLogado.Senha = senha;
            return UsuarioLogado;
        }

        public async Task<int> ValidarSession()
        {
            return int.Parse(await _httpClient.GetStringAsync(ApiConstants.ProtocoloApi + "session?id=" + Session));
        }
    }
}
