// Device stand-in, the start command: does Android's part for the app, shows its screen as text and passes touches on.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using CylaVo.Droid;
using Firebase.Iid;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

public class Dispositivo : SynchronizationContext
{
    readonly BlockingCollection<Action> _fila = new BlockingCollection<Action>();
    readonly MainActivity _atividade = new MainActivity();
    WebViewRenderer _renderizador;
    int _operacoes;

    public static Page Pagina => Application.Current.MainPage;

    public static void Main()
    {
        var dispositivo = new Dispositivo();
        for (var linha = ""; linha != null; linha = Console.ReadLine())
        {
            dispositivo.Executar(linha);
            Console.Write(dispositivo.Tela());
        }
    }

    public Dispositivo(params string[] linhas)
    {
        PreCarregar(typeof(MainActivity).Assembly, new HashSet<string>());
        Rodar(() =>
        {
            _atividade.Criar();
            _atividade.Aplicativo.SendStart();
        });
        foreach (var linha in linhas)
            Executar(linha);
    }

    static void PreCarregar(Assembly assembly, HashSet<string> carregados)
    {
        foreach (var referencia in assembly.GetReferencedAssemblies())
            if (carregados.Add(referencia.Name))
                PreCarregar(Assembly.Load(referencia), carregados);
    }

    /// <summary>
    /// Queues the callback for Rodar to run on the calling thread, whereas the base
    /// SynchronizationContext.Post hands it to the thread pool.
    /// </summary>
    public override void Post(SendOrPostCallback d, object state) => _fila.Add(() => d(state));

    /// <summary>
    /// The base class does nothing in OperationStarted and OperationCompleted; counting them here
    /// lets Rodar keep draining the queue while operations are pending.
    /// </summary>
    public override void OperationStarted() => Interlocked.Increment(ref _operacoes);

    public override void OperationCompleted() => Interlocked.Decrement(ref _operacoes);

    void Rodar(Action acao)
    {
        SetSynchronizationContext(this);
        acao();
        while (_operacoes > 0 || _fila.Count > 0)
            _fila.Take()();
    }

    public void Executar(string linha)
    {
        var partes = linha.Split(' ', 3);
        var lista = Elementos(Pagina).OfType<ListView>().FirstOrDefault();
        Rodar(() =>
        {
            switch (partes[0])
            {
                case "tocar": Tocar(Elementos(Pagina).First(e => e.AutomationId == partes[1] || (e as Button)?.Text == partes[1] || (e as MenuItem)?.Text == partes[1])); break;
                case "digitar": Elementos(Pagina).OfType<Entry>().First(e => e.AutomationId == partes[1]).Text = partes.ElementAtOrDefault(2); break;
                case "linha": lista.NotifyRowTapped(int.Parse(partes[1]), lista.TemplatedItems[int.Parse(partes[1])]); break;
                case "apagar": Tocar(Elementos(lista.TemplatedItems[int.Parse(partes[1])]).First(e => e is View v && v.GestureRecognizers.Any())); break;
                case "link": Renderizar(Elementos(Pagina).OfType<WebView>().First()).LoadUrl(partes[1]); break;
                case "voltar": Pagina.SendBackButtonPressed(); break;
                case "retomar": _atividade.Aplicativo.SendResume(); break;
                case "token":
                    FirebaseInstanceId.Instance.Token = partes[1];
                    new FcmInstanceService().OnTokenRefresh();
                    break;
            }
        });
    }

    static void Tocar(Element elemento)
    {
        if (elemento is Button botao)
            botao.SendClicked();
        else if (elemento is MenuItem item)
            ((IMenuItemController)item).Activate();
        else
            ((View)elemento).GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped((View)elemento);
    }

    WebViewRenderer Renderizar(WebView webView)
    {
        if (_renderizador?.Element != webView)
        {
            _renderizador = (WebViewRenderer)Activator.CreateInstance(Registrar.Registered.GetHandlerType(typeof(WebView)));
            _renderizador.SetElement(webView);
            webView.Layout(new Rectangle(0, 0, 360, 640));
        }
        return _renderizador;
    }

    static IEnumerable<Element> Elementos(Element elemento)
    {
        if (elemento is VisualElement visual && !visual.IsVisible)
            return new Element[0];
        var filhos = elemento is ListView lista ? lista.TemplatedItems.Cast<Element>() : elemento.LogicalChildren;
        if (elemento is Page pagina)
            filhos = filhos.Concat(pagina.ToolbarItems);
        return new[] { elemento }.Concat(filhos.ToList().SelectMany(Elementos));
    }

    public string Tela()
    {
        var tela = new StringBuilder();
        var linha = 0;
        foreach (var elemento in Elementos(Pagina))
        {
            switch (elemento)
            {
                case Page pagina: tela.AppendLine($"[{pagina.GetType().Name}] {pagina.Title}"); break;
                case Cell _: tela.AppendLine($" linha {linha++}:"); break;
                case WebView webView: tela.AppendLine($"  WebView {((UrlWebViewSource)webView.Source).Url} {Renderizar(webView).Control.Settings}"); break;
                case var _ when elemento.GetType().GetProperty("Text") is PropertyInfo texto: tela.AppendLine($"  {elemento.AutomationId}: {texto.GetValue(elemento)}"); break;
            }
        }
        return tela.ToString();
    }
}
