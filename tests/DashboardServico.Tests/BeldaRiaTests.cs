/*
 * Each test deletes or rewrites the INI file at ArquivoBeldaRiaINI, then runs BuscarCaminhoBanco
 * and captures any exception with Record.Exception. It then checks either the static
 * ToolBoxConnectionString values or the messages of the captured error. The file and those values
 * are shared, so these tests depend on the assembly-wide DisableTestParallelization.
 */
using System;
using System.IO;
using DashboardService.Infra;
using Xunit;

namespace DashboardServico.Tests
{
    /// <summary>
    /// BuscarCaminhoBanco on INI files that the test writes where the config points.
    /// </summary>
    public class BeldaRiaTests
    {
        private static Exception Buscar(string conteudo)
        {
            // Deleting first lets a null content exercise the missing-file case, and File.Delete
            // does not throw when the file is absent.
            File.Delete(ToolBoxConnectionString.ArquivoBeldaRiaINI);
            if (conteudo != null)
            {
                File.WriteAllText(ToolBoxConnectionString.ArquivoBeldaRiaINI, conteudo);
            }
            return Record.Exception(() => new BeldaRia().BuscarCaminhoBanco());
        }

        [Fact]
        public void LinhaHostMontaAConexao()
        {
            // The HOST value is read as host:port/database, so "localhost:5433/farmacia" gives
            // host localhost, port 5433 and database farmacia.
            Assert.Null(Buscar("[BANCO]\r\nHOST=localhost:5433/farmacia\r\n"));

            Assert.Equal("localhost", ToolBoxConnectionString.HostBanco);
            Assert.Equal(5433, ToolBoxConnectionString.PortaBanco);
            Assert.Equal("farmacia", ToolBoxConnectionString.DataBaseName);
            Assert.Equal("Server=localhost;Port=5433;Database=farmacia;User Id=sistema;Password=YOUR_DB_PASSWORD", ToolBoxConnectionString.ConnectionStringPostgre);
        }

        [Fact]
        public void ArquivoAusenteDaMSG20013SobreMSG20012()
        {
            var erro = Buscar(null);

            Assert.StartsWith("MSG20013", erro.Message);
            // A missing file surfaces as MSG20013, with MSG20012 as its inner exception.
            Assert.StartsWith("MSG20012", erro.InnerException.Message);
        }

        [Fact]
        public void LinhaSemPortaDaMSG20013()
        {
            var erro = Buscar("HOST=localhost/farmacia\r\n");

            Assert.StartsWith("MSG20013", erro.Message);
            // With no ":port" the parse fails inside, and that IndexOutOfRangeException comes back
            // wrapped in MSG20013.
            Assert.IsType<IndexOutOfRangeException>(erro.InnerException);
        }
    }
}
