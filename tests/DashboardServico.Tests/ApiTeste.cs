/*
 * Starts a separate API process under mono and blocks until its port accepts TCP connections. The
 * process gets the fixed port, an accounts file that maps one CNPJ to the random Conta GUID, and a
 * fresh temp folder. Pacotes reads back what the process kept in that folder, as one JSON body per
 * line in a file named after the request path. Tests wrap an instance in using, so Dispose frees
 * the port before the next test opens it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace DashboardServico.Tests
{
    /// <summary>
    /// Runs the dashboard API stand-in (stubs/DashboardApi) on the port that the test config's
    /// UrlApi names, with one account, and reads back the packages it kept.
    /// </summary>
    internal sealed class ApiTeste : IDisposable
    {
        public const string Cnpj = "12.345.678/0001-90";
        /// <summary>
        /// Conta is static, so one GUID serves the whole run, shared by every instance and by the
        /// assertions that compare against it.
        /// </summary>
        public static readonly Guid Conta = Guid.NewGuid();
        /// <summary>
        /// ServicoTests also uses this port, and so does the HttpListener in
        /// ComunicacaoAPIServicoTests.
        /// </summary>
        public const int Porta = 5081;
        private readonly string _pasta = Path.Combine(Path.GetTempPath(), "pacotes-" + Guid.NewGuid());
        private readonly Process _processo;

        public ApiTeste()
        {
            Directory.CreateDirectory(_pasta);
            var contas = Path.Combine(_pasta, "contas.txt");
            // The account line carries Cnpj with only its digits, so a lookup matches only if the
            // caller strips the punctuation.
            File.WriteAllText(contas, "12345678000190 " + Conta + "\n");
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DashboardApi.exe");
            _processo = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Porta} \"{contas}\" \"{_pasta}\"") { UseShellExecute = false });
            // Polls up to 100 times at 100 ms apart, about ten seconds, before throwing
            // TimeoutException.
            EsperarPorta(Porta);
        }

        private static void EsperarPorta(int porta)
        {
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    // A successful connect means the process is listening, and the client is
                    // closed at once.
                    using (new TcpClient("127.0.0.1", porta)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("A API não abriu a porta " + porta);
        }

        /// <summary>The bodies POSTed to a path such as "Enviar-PacoteVenda", in order.</summary>
        public JObject[] Pacotes(string caminho)
        {
            var arquivo = Path.Combine(_pasta, caminho + ".jsonl");
            // A missing file means nothing was posted to that path yet, which gives an empty array
            // instead of an exception.
            return File.Exists(arquivo) ? File.ReadAllLines(arquivo).Select(JObject.Parse).ToArray() : new JObject[0];
        }

        public void Dispose()
        {
            // WaitForExit after Kill holds the next test back until the process is gone and the
            // port is released.
            _processo.Kill();
            _processo.WaitForExit();
        }
    }
}
