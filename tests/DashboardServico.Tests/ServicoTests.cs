/*
 * Runs the built service exe under mono-service from a temp copy of the test output folder and
 * follows it through one sync. It waits for the lock file to hold a process id, then for the stub
 * API to record a finished sync, and then checks the log. A plain kill follows, and the test waits
 * for the stop message in the log. The finally block kills the process if it has not exited within
 * ten seconds and deletes the copied folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace DashboardServico.Tests
{
    /// <summary>
    /// The built Dashboard_Servico.exe under mono-service, as iniciar.sh runs it, against the
    /// test database and the API stand-in. The exe is run from a copy of this folder, with its own
    /// INI file and its config pointed at the stand-in's test port.
    /// </summary>
    public class ServicoTests
    {
        private static bool Esperar(Func<bool> condicao, int segundos)
        {
            // Checks the condition every 500 ms until it holds or the deadline passes.
            for (var fim = DateTime.Now.AddSeconds(segundos); DateTime.Now < fim; Thread.Sleep(500))
            {
                if (condicao()) return true;
            }
            return false;
        }

        private static string Ler(string arquivo)
        {
            // FileShare.ReadWrite lets the test read the lock and log files while the service
            // still has them open for writing.
            using (var leitor = new StreamReader(new FileStream(arquivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return leitor.ReadToEnd();
            }
        }

        [Fact]
        public void ServicoIniciaSincronizaEPara()
        {
            BancoTeste.Preparar();
            BancoTeste.Executar("INSERT INTO data.parametro (razaosocialempresa, cnpjempresa) VALUES ('Farmácia', @p0)", ApiTeste.Cnpj);
            BancoTeste.Executar("INSERT INTO data.bairro VALUES (1, 'Centro', @p0, @p0)", DateTime.Now);
            var pasta = Path.Combine(Path.GetTempPath(), "servico-" + Guid.NewGuid());
            Directory.CreateDirectory(pasta);
            foreach (var arquivo in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                // Each test gets a fresh folder, so File.Copy never meets an existing file.
                File.Copy(arquivo, Path.Combine(pasta, Path.GetFileName(arquivo)));
            }
            var config = Path.Combine(pasta, "Dashboard_Servico.exe.config");
            // The copied config's API address is moved from port 5080 to ApiTeste.Porta, so the
            // service talks to the process started below.
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:5080", "127.0.0.1:" + ApiTeste.Porta));
            // The INI file sits inside the copied folder, since the service is run with that
            // folder as its directory.
            File.WriteAllText(Path.Combine(pasta, "beldaria.ini"), "[BANCO]\r\nHOST=127.0.0.1:5432/beldaria_teste\r\n");
            var trava = Path.Combine(pasta, "servico.lock");
            var log = Path.Combine(pasta, "Dashboard_Servico.log");

            using (var api = new ApiTeste())
            {
                // mono-service returns once the service is launched; -l names the lock file that
                // receives its process id and -d sets its directory.
                Process.Start("mono-service", $"-l:\"{trava}\" -d:\"{pasta}\" Dashboard_Servico.exe").WaitForExit();
                // The lock file can exist before the id is written, so the wait is for non-empty
                // content.
                Assert.True(Esperar(() => File.Exists(trava) && Ler(trava).Trim().Length > 0, 20));
                var servico = Process.GetProcessById(int.Parse(Ler(trava).Trim()));
                try
                {
                    // Allows up to 60 seconds for the first sync to post its conclusion.
                    Assert.True(Esperar(() => api.Pacotes("Conclusao-Integracao").Length > 0, 60));
                    // Only one bairro was inserted, so a single localização package is expected.
                    Assert.Single(api.Pacotes("Enviar-PacoteLocalizacao"));
                    Assert.Contains("Vai INICIAR", Ler(log));
                    Assert.Contains("Database: beldaria_teste", Ler(log));

                    // kill with no signal option sends SIGTERM, which lets the service stop
                    // normally and log "Serviço parado".
                    Process.Start("kill", servico.Id.ToString()).WaitForExit();
                    Assert.True(Esperar(() => Ler(log).Contains("Serviço parado"), 20));
                }
                finally
                {
                    // The process is killed only if it is still running after ten seconds.
                    if (!servico.WaitForExit(10000)) servico.Kill();
                    Directory.Delete(pasta, true);
                }
            }
        }
    }
}
