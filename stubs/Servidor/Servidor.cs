// Stand-in for the school's API server: logins checked against usuarios.json, sessions and push tokens kept in memory.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

public static class Servidor
{
    static readonly JsonArray Usuarios = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "usuarios.json"))).AsArray();
    static readonly HashSet<string> Sessoes = new();

    public static readonly Dictionary<string, string> TokensPorUuidApp = new();

    public static void Main(string[] args)
    {
        Iniciar(args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static void Iniciar(string endereco)
    {
        var ouvinte = new HttpListener();
        ouvinte.Prefixes.Add(endereco);
        ouvinte.Start();
        Task.Run(async () =>
        {
            while (true)
                Responder(await ouvinte.GetContextAsync());
        });
    }

    static void Responder(HttpListenerContext contexto)
    {
        var pedido = contexto.Request;
        var resposta = "";
        if (pedido.Url.AbsolutePath.EndsWith("/login"))
        {
            var campos = HttpUtility.ParseQueryString(new StreamReader(pedido.InputStream).ReadToEnd());
            Console.WriteLine($"Login {campos["usuario"]}: UuidApp {campos["uuidApp"]}, token {campos["token"]}");
            var usuario = Usuarios.FirstOrDefault(u => (string)u["Usuario"] == campos["usuario"] && (string)u["Senha"] == campos["senha"]);
            if (usuario == null)
                contexto.Response.StatusCode = 401;
            else
            {
                TokensPorUuidApp[campos["uuidApp"]] = campos["token"];
                var sessao = Guid.NewGuid().ToString("N");
                Sessoes.Add(sessao);
                var json = usuario.DeepClone().AsObject();
                json.Remove("Senha");
                json["Session"] = sessao;
                resposta = json.ToJsonString();
            }
        }
        else
            resposta = Sessoes.Contains(pedido.QueryString["id"]) ? "1" : "0";
        contexto.Response.OutputStream.Write(Encoding.UTF8.GetBytes(resposta));
        contexto.Response.Close();
    }
}
