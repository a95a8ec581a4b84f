/*
 * Drives the app through the Dispositivo text device against the in-process Servidor. The tests
 * check the printed screen, SQLite, settings, the shared session, popups and the browser address.
 * The static constructor runs before any test, so storage and the API address are set before
 * DatabaseHelper fixes its folder.
 */
using System;
using System.IO;
using CylaVo.Helpers;
using CylaVo.Models;
using CylaVo.View;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

public class AppTests
{
    const string Api = "http://127.0.0.1:5081/galremex/";
    string Alerta;

    static AppTests()
    {
        // On Unix, LocalApplicationData follows XDG_DATA_HOME, so the database and settings go to
        // a new temporary folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        Environment.SetEnvironmentVariable("CYLAVO_API", Api);
        Servidor.Iniciar(Api);
    }

    /// <summary>
    /// Keeps the last alert's message for the tests that check the login error.
    /// </summary>
    public AppTests() => MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (pagina, alerta) => Alerta = alerta.Message);

    static HttpClientHelper Http => DependencyService.Get<HttpClientHelper>();

    static Dispositivo Entrar(string usuario, string senha) => new("tocar btnNovoLogin", "digitar txtUsuario " + usuario, "digitar txtSenha " + senha, "tocar btnEnter");

    static int Guardar(string usuario)
    {
        // Starting a device first runs the app, which, as Inicio shows, fills in an empty UuidApp.
        new Dispositivo();
        var banco = DatabaseHelper.GetConnection();
        banco.InsertOrReplace(new UsuarioLoginModel { Usuario = usuario, Senha = "abcd", Nome = "Nome de " + usuario });
        return banco.Table<UsuarioLoginModel>().ToList().FindIndex(u => u.Usuario == usuario);
    }

    [Fact]
    public void Inicio()
    {
        SettingsKeys.UuidApp = "";
        Guardar("guardado");
        var uuidApp = SettingsKeys.UuidApp;
        Assert.Contains("Nome de guardado", new Dispositivo().Tela());
        Assert.NotEqual("", uuidApp);
        Assert.Equal(uuidApp, SettingsKeys.UuidApp);
    }

    [Fact]
    public void NovoLogin()
    {
        Assert.Contains("[WebView] Ana Souza", Entrar("ana", "1234").Tela());
        Assert.Equal("Aluno", DatabaseHelper.GetConnection().Find<UsuarioLoginModel>("ana").Tipo);
    }

    [Fact]
    public void NovoLoginRecusado()
    {
        // Both a wrong and an empty password must keep the form, with its Entrar button, and raise
        // the invalid-credentials alert.
        foreach (var senha in new[] { "errada", "" })
        {
            Alerta = null;
            Assert.Contains("btnEnter: Entrar", Entrar("ana", senha).Tela());
            Assert.Contains("inválidos", Alerta);
        }
        new Dispositivo("tocar btnNovoLogin", "tocar Cancelar");
        Assert.IsType<SelecionarUsuario>(Dispositivo.Pagina);
    }

    [Fact]
    public void LoginGuardado()
    {
        var carlos = Guardar("carlos");
        // The saved password abcd is refused for antigo, so the list stays, but it is accepted for
        // carlos.
        var dispositivo = new Dispositivo("linha " + Guardar("antigo"));
        Assert.Contains("inválidos", Alerta);
        Assert.Contains("Nome de antigo", dispositivo.Tela());
        dispositivo.Executar("linha " + carlos);
        Assert.Contains("[WebView] Carlos Lima", dispositivo.Tela());
    }

    [Fact]
    public void Apagar()
    {
        Assert.DoesNotContain("Nome de apagar", new Dispositivo("apagar " + Guardar("apagar")).Tela());
        Assert.Null(DatabaseHelper.GetConnection().Find<UsuarioLoginModel>("apagar"));
    }

    [Fact]
    public void AreaPrincipal()
    {
        var dispositivo = Entrar("ana", "1234");
        // Matches the full screen dump: the menu page with Sair, the navigation page, then the
        // portal with the current session.
        Assert.Contains($"[MasterMenu] Menu\n  : Sair\n[NavigationPage] \n[WebView] Ana Souza\n  WebView {Api}portal?session={Http.Session} ", dispositivo.Tela());
        dispositivo.Executar("tocar Notificações");
        Assert.Contains($"{Api}notificacoes?session={Http.Session} ", dispositivo.Tela());
        dispositivo.Executar("tocar Sair");
        Assert.Equal("", Http.Session);
    }

    [Fact]
    public void Links()
    {
        var dispositivo = Entrar("ana", "1234");
        PopupNavigation.Instance.PopupStack.Add(null);
        dispositivo.Executar("link " + Api + "aulas");
        Assert.Empty(PopupNavigation.Instance.PopupStack);
        Assert.Null(Forms.EnderecoNavegador);
        // A PDF goes to the external browser; an Office file on another host goes to an online
        // viewer with the link URL-encoded.
        dispositivo.Executar("link " + Api + "a.pdf");
        Assert.Equal(Api + "a.pdf", Forms.EnderecoNavegador);
        dispositivo.Executar("link https://example.org/?id=1&f=a.docx");
        Assert.Equal("https://view.officeapps.live.com/op/view.aspx?src=https%3A%2F%2Fexample.org%2F%3Fid%3D1%26f%3Da.docx", Forms.EnderecoNavegador);
        Assert.True(Dispositivo.Pagina.SendBackButtonPressed());
    }

    [Fact]
    public void Retomar()
    {
        var dispositivo = Entrar("ana", "1234");
        dispositivo.Executar("retomar");
        Assert.IsType<MasterPageView>(Dispositivo.Pagina);
        // With an unknown session the server's check fails. During the page switch exactly one
        // popup must be open, and afterwards the user picker shows and the session is empty.
        Http.Session = "desconhecida";
        Application.Current.PropertyChanged += (s, e) => Assert.Single(PopupNavigation.Instance.PopupStack);
        dispositivo.Executar("retomar");
        Assert.IsType<SelecionarUsuario>(Dispositivo.Pagina);
        Assert.Equal("", Http.Session);
    }

    [Fact]
    public void TokenPush()
    {
        // The next login must send this token with the device's UUID.
        new Dispositivo("token token-8");
        Entrar("carlos", "abcd");
        Assert.Equal("token-8", Servidor.TokensPorUuidApp[SettingsKeys.UuidApp]);
    }

    [Fact]
    public void Zoom()
    {
        // Reads the printed WebSettings: built-in zoom on, universal file access off.
        Assert.Contains("AllowUniversalAccessFromFileURLs = False, BuiltInZoomControls = True", Entrar("ana", "1234").Tela());
    }
}
