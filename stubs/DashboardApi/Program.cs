// Stand-in for the dashboard web API: only the calls that ComunicacaoAPIServico makes.
//   mono DashboardApi.exe <porta> <arquivo de contas> <pasta dos pacotes>
// GET /conta/get-conta-cnpj/{cnpj} answers, as a JSON string, the account GUID that the accounts
// file (one "CNPJ GUID" a line) holds for that CNPJ, or 404. A POST to one of the six integration
// paths appends its JSON body as one line to <pasta>/<último segmento>.jsonl and answers 200; a
// body that is not JSON gets 400. Anything else gets 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DashboardApi
{
    public static class Program
    {
        private static readonly string[] Caminhos =
        {
            "/Integracao/Enviar-PacoteLocalizacao", "/Integracao/Enviar-PacoteVisitador", "/Integracao/Enviar-PacoteEstoque",
            "/Integracao/Enviar-PacoteVenda", "/Integracao/Enviar-PacoteProdutos", "/Integracao/Conclusao-Integracao"
        };

        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Ouvindo em 127.0.0.1:" + args[0]);
            while (true)
            {
                var contexto = listener.GetContext();
                try
                {
                    Responder(contexto, args[1], args[2]);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    contexto.Response.StatusCode = 500;
                }
                contexto.Response.Close();
            }
        }

        private static void Responder(HttpListenerContext contexto, string arquivoContas, string pasta)
        {
            var caminho = contexto.Request.Url.AbsolutePath;
            var resposta = contexto.Response;
            Console.WriteLine(contexto.Request.HttpMethod + " " + caminho);
            const string conta = "/conta/get-conta-cnpj/";
            if (contexto.Request.HttpMethod == "GET" && caminho.StartsWith(conta))
            {
                var cnpj = caminho.Substring(conta.Length);
                var guid = File.ReadLines(arquivoContas).Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    .Where(c => c.Length == 2 && c[0] == cnpj).Select(c => c[1]).FirstOrDefault();
                resposta.StatusCode = guid == null ? 404 : 200;
                Escrever(resposta, guid == null ? "" : JsonConvert.SerializeObject(guid));
                return;
            }

            var destino = Caminhos.FirstOrDefault(c => string.Equals(c, caminho, StringComparison.OrdinalIgnoreCase));
            if (contexto.Request.HttpMethod != "POST" || destino == null)
            {
                resposta.StatusCode = 404;
                return;
            }

            string corpo;
            using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
            {
                corpo = leitor.ReadToEnd();
            }
            JToken json;
            try
            {
                json = JToken.Parse(corpo);
            }
            catch (JsonReaderException)
            {
                resposta.StatusCode = 400;
                return;
            }
            Directory.CreateDirectory(pasta);
            File.AppendAllText(Path.Combine(pasta, destino.Substring(destino.LastIndexOf('/') + 1) + ".jsonl"), json.ToString(Formatting.None) + "\n");
            resposta.StatusCode = 200;
        }

        private static void Escrever(HttpListenerResponse resposta, string texto)
        {
            var bytes = Encoding.UTF8.GetBytes(texto);
            resposta.ContentType = "application/json";
            resposta.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
