using System;
using System.IO;
using DashboardService.Infra;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DashboardServico.Tests
{
    /// <summary>
    /// Points the service at the test database (see tests/run.sh) through its own INI reader and
    /// empties every table before a test inserts its rows.
    /// </summary>
    internal static class BancoTeste
    {
        public static void Preparar()
        {
            File.WriteAllText(ToolBoxConnectionString.ArquivoBeldaRiaINI, "[BANCO]\r\nHOST=127.0.0.1:5432/beldaria_teste\r\n");
            new BeldaRia().BuscarCaminhoBanco();
            Executar("TRUNCATE data.bairro, data.cidade, data.estado, data.pais, data.filial, data.cliente, data.formulavenda, data.itemvenda, "
                + "data.venda, data.medico, data.vendedor, data.visitador, data.parametro, data.formafarmaceutica, data.itemformulavenda, "
                + "data.movimentoproduto, data.produto, data.unidade, data.grupo, data.notafiscalentrada, data.itemnotafiscalentrada");
        }

        /// <summary>A sale with the schema's defaults: @p0 number, @p1 change date, @p2 emission and creation.</summary>
        public const string Venda = "INSERT INTO data.venda (numerovenda, codigocliente, dt_alter, dataemissaovenda, dt_creation) VALUES (@p0, 9, @p1, @p2, @p2)";

        /// <summary>Item 1 of sale @p0, created at @p1.</summary>
        public const string ItemVenda = "INSERT INTO data.itemvenda (sequenciaitemvenda, numerovenda, codigogrupo, codigoproduto, dt_creation) VALUES (1, @p0, 3, 120, @p1)";

        /// <summary>Runs SQL whose values go as @p0, @p1…</summary>
        public static object Executar(string sql, params object[] valores)
        {
            using (var conexao = new NpgsqlConnection(ToolBoxConnectionString.ConnectionStringPostgre))
            using (var comando = new NpgsqlCommand(sql, conexao))
            {
                for (var i = 0; i < valores.Length; i++)
                {
                    comando.Parameters.AddWithValue("p" + i, valores[i] ?? DBNull.Value);
                }
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }
    }
}
