/*
 * Checks two logging helpers. AddLog runs once for each OpcaoLog value while a MemoryAppender is
 * attached, and the captured events are paired with their level names. GetDetalheErro is checked
 * on an exception that was thrown and on one that never was.
 */
using System;
using System.Linq;
using DashboardService.Infra;
using DashboardService.Infra.Extensions;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace DashboardServico.Tests
{
    /// <summary>
    /// Global.AddLog maps each OpcaoLog to its log4net level, and GetDetalheErro.
    /// </summary>
    public class LogTests
    {
        [Fact]
        public void AddLogUsaONivelDeCadaOpcao()
        {
            var memoria = new MemoryAppender();
            // BasicConfigurator attaches the appender to the root logger, so it catches other
            // events too; hence the "nível " prefix filter below.
            BasicConfigurator.Configure(memoria);

            foreach (OpcaoLog opcao in Enum.GetValues(typeof(OpcaoLog)))
            {
                Global.AddLog("nível " + opcao, opcao);
            }

            var niveis = memoria.GetEvents().Where(e => e.RenderedMessage.StartsWith("nível ")).Select(e => e.RenderedMessage + "=" + e.Level.Name);
            // The order follows Enum.GetValues, that is, the enum's underlying values; Servico and
            // ErroApi both map to INFO.
            Assert.Equal(new[] { "nível Debug=DEBUG", "nível Erro=ERROR", "nível Fatal=FATAL", "nível Info=INFO", "nível Warn=WARN",
                "nível Servico=INFO", "nível ErroApi=INFO" }, niveis);
        }

        [Fact]
        public void GetDetalheErroTrazMensagemEStackTrace()
        {
            Exception lancada;
            try
            {
                // Throwing gives the exception a stack trace that names this test method, which
                // the second assertion looks for.
                throw new InvalidOperationException("falhou");
            }
            catch (Exception e)
            {
                lancada = e;
            }

            Assert.StartsWith(" -> " + Environment.NewLine + "falhouStackTrace -> [ ", lancada.GetDetalheErro());
            Assert.Contains(nameof(GetDetalheErroTrazMensagemEStackTrace), lancada.GetDetalheErro());
            // An exception that was never thrown has no stack trace, and GetDetalheErro writes "[
            // NO StackTrace ]" in its place.
            Assert.Equal(" -> " + Environment.NewLine + "novaStackTrace -> [ NO StackTrace ] " + Environment.NewLine, new Exception("nova").GetDetalheErro());
        }
    }
}
