/*
 * Runs IntegrarDados end to end against the emptied test database. The API side is either ApiTeste
 * or a local HttpListener on the same port. Assertions cover what reached the API and what was
 * written back to data.parametro. The constructor calls BancoTeste.Preparar, so every test starts
 * from truncated tables.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using DashboardService.Negocio.Servico;
using Xunit;

namespace DashboardServico.Tests
{
    /// <summary>
    /// Whole syncs, as the service runs them, against the test database and the API
    /// stand-in.
    /// </summary>
    public class ComunicacaoAPIServicoTests
    {
        /// <summary>
        /// Setting rows three hours back puts them inside a first sync but outside the window of a
        /// later incremental run.
        /// </summary>
        private readonly DateTime _antes = DateTime.Now.AddHours(-3);

        public ComunicacaoAPIServicoTests()
        {
            BancoTeste.Preparar();
        }

        private static DateTime? UltimaSincronizacao()
        {
            // The as DateTime? cast gives null when the column is NULL.
            return BancoTeste.Executar("SELECT dashboarddataultimasincronizacao FROM data.parametro") as DateTime?;
        }

        private void InserirLinhas()
        {
            // Three bairros let the second run move two of them to different times around the last
            // sync and leave one unchanged.
            BancoTeste.Executar("INSERT INTO data.bairro VALUES (1, 'Centro', @p0, @p0), (2, 'Norte', @p0, @p0), (3, 'Sul', @p0, @p0)", _antes);
            BancoTeste.Executar("INSERT INTO data.cidade VALUES (1, 'São Paulo', '3550308', @p0, @p0)", _antes);
            BancoTeste.Executar("INSERT INTO data.visitador (codigovisitador, nomevisitador, dt_alter, dt_creation) VALUES (7, 'Visitador', @p0, @p0)", _antes);
            BancoTeste.Executar("INSERT INTO data.produto (codigogrupo, codigoproduto, descricaoproduto, dt_alter, dt_creation) VALUES (3, 120, 'Produto', @p0, @p0)", _antes);
            BancoTeste.Executar(BancoTeste.Venda, 1L, _antes, _antes);
            // Sale 2 is dated two years back and is left out of the first sync, so only sale "1"
            // is expected in VendasDto.
            BancoTeste.Executar(BancoTeste.Venda, 2L, _antes.AddYears(-2), _antes.AddYears(-2));
            BancoTeste.Executar(BancoTeste.ItemVenda, 1L, _antes);
            // Sale 2 also gets an item, yet ItensDto expects only sale "1": the products package
            // follows the sales actually sent.
            BancoTeste.Executar(BancoTeste.ItemVenda, 2L, _antes);
            BancoTeste.Executar("INSERT INTO data.notafiscalentrada VALUES ('1', 100, 5, 5, @p0, 1, 90, @p0, @p0)", _antes);
            // Only invoice id 5 has a header row, and ItensCompraDto is expected to hold only 5,
            // not the item pointing to 9.
            BancoTeste.Executar("INSERT INTO data.itemnotafiscalentrada (serienota, numeronota, horaoperacao, dataoperacao, codigofornecedor, idnotafiscalentrada, codigogrupo, "
                + "codigoproduto, dt_creation) VALUES ('1', 100, @p0, @p0, 5, 5, 3, 120, @p0), ('1', 101, @p0, @p0, 5, 9, 3, 120, @p0)", _antes);
        }

        [Fact]
        public void IntegrarDados_primeiraSincronizacaoEDepoisSoOQueMudou()
        {
            // This parametro row has no dashboardcontaid, so the run must look the account up by
            // CNPJ and store it, as the next assertion checks.
            BancoTeste.Executar("INSERT INTO data.parametro (razaosocialempresa, cnpjempresa) VALUES ('Farmácia', @p0)", ApiTeste.Cnpj);
            InserirLinhas();
            using (var api = new ApiTeste())
            {
                var inicio = DateTime.Now;
                new ComunicacaoAPIServico().IntegrarDados(false, false);

                Assert.Equal(ApiTeste.Conta.ToString(), BancoTeste.Executar("SELECT dashboardcontaid FROM data.parametro"));
                var ultima = UltimaSincronizacao().Value;
                // The stored sync time is taken during this run, so it is at or after inicio.
                Assert.True(ultima >= inicio);
                var localizacao = api.Pacotes("Enviar-PacoteLocalizacao").Single();
                Assert.Equal(ApiTeste.Conta.ToString(), (string)localizacao["ContaId"]);
                Assert.Equal(3, localizacao["BairrosDto"].Count());
                Assert.Equal("7", (string)api.Pacotes("Enviar-PacoteVisitador").Single()["VisitadoresDto"][0]["IntegracaoId"]);
                // A product's IntegracaoId joins group and product code, for example group 3 and
                // product 120 give "3-120".
                Assert.Equal("3-120", (string)api.Pacotes("Enviar-PacoteEstoque").Single()["ProdutosDto"][0]["IntegracaoId"]);
                var venda = api.Pacotes("Enviar-PacoteVenda").Single();
                Assert.Equal(new[] { "1" }, venda["VendasDto"].Select(v => (string)v["IntegracaoId"]));
                var produtos = api.Pacotes("Enviar-PacoteProdutos").Single();
                Assert.Equal(new[] { "1" }, produtos["ItensDto"].Select(i => (string)i["CodigoVenda"]));
                Assert.Equal(new[] { 5 }, produtos["ItensCompraDto"].Select(i => (int)i["NotaEntradaId"]));
                // Each run ends with a conclusion POST carrying Versao "2.0"; the second run adds
                // another.
                Assert.Equal("2.0", (string)api.Pacotes("Conclusao-Integracao").Single()["Versao"]);

                // The window of the next run reaches 1h30 before this sync: 1h before is in, 2h is out.
                BancoTeste.Executar("UPDATE data.bairro SET dt_alter = @p0 WHERE codigobairro = 2", ultima.AddHours(-1));
                BancoTeste.Executar("UPDATE data.bairro SET dt_alter = @p0 WHERE codigobairro = 3", ultima.AddHours(-2));
                // Per the comment above, bairro 2 at one hour before the last sync is inside the
                // new window and bairro 3 at two hours is outside it.
                new ComunicacaoAPIServico().IntegrarDados(false, false);

                var segunda = api.Pacotes("Enviar-PacoteLocalizacao");
                // Pacotes keeps every POST across runs, so index 1 is the second run's package,
                // holding only bairro 2.
                Assert.Equal(2, segunda.Length);
                Assert.Equal(new[] { "2" }, segunda[1]["BairrosDto"].Select(b => (string)b["IntegracaoId"]));
                // No visitador row changed, so the second run posts no visitador package and the
                // count stays at one.
                Assert.Single(api.Pacotes("Enviar-PacoteVisitador"));
                Assert.Equal(2, api.Pacotes("Conclusao-Integracao").Length);
                Assert.True(UltimaSincronizacao() > ultima);
            }
        }

        [Fact]
        public void IntegrarDados_repeteOPostQueFalhou()
        {
            // An existing account id and a sync one day old mean no account lookup reaches the
            // listener.
            var anterior = DateTime.Now.AddDays(-1);
            BancoTeste.Executar("INSERT INTO data.parametro (razaosocialempresa, cnpjempresa, dashboardcontaid, dashboarddataultimasincronizacao) VALUES ('Farmácia', @p0, @p1, @p2)",
                ApiTeste.Cnpj, Guid.NewGuid().ToString(), anterior);
            // Only one bairro falls in the window, so the run sends only the localização package,
            // then the conclusion.
            BancoTeste.Executar("INSERT INTO data.bairro VALUES (1, 'Centro', @p0, @p0)", DateTime.Now);
            var pedidos = 0;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + ApiTeste.Porta + "/");
            listener.Start();
            var servidor = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        // GetContext blocks; listener.Stop in the finally makes it throw
                        // HttpListenerException, which is swallowed, and IsListening then ends the
                        // loop.
                        var contexto = listener.GetContext();
                        // Interlocked.Increment gives each request a distinct count, so only the
                        // very first gets 500 and all later ones get 200.
                        contexto.Response.StatusCode = Interlocked.Increment(ref pedidos) == 1 ? 500 : 200;
                        contexto.Response.Close();
                    }
                    catch (HttpListenerException)
                    {
                    }
                }
            }) { IsBackground = true };
            // IsBackground keeps this thread from holding the test process open.
            servidor.Start();
            try
            {
                new ComunicacaoAPIServico().IntegrarDados(false, false);
            }
            finally
            {
                listener.Stop();
            }

            // Localização fails once and is sent again; then the conclusion.
            Assert.Equal(3, pedidos);
            // Even with one failed POST, the run still stamps a new sync time well past the old
            // one.
            Assert.True(UltimaSincronizacao() > anterior.AddHours(1));
        }

        [Fact]
        public void IntegrarDados_semParametroNaoEnviaNada()
        {
            // With no parametro row the run throws a plain Exception before sending anything.
            var erro = Assert.Throws<Exception>(() => new ComunicacaoAPIServico().IntegrarDados(false, false));

            Assert.Equal("A base não tem parametro.", erro.Message);
        }

        [Fact]
        public void ObterContaIdByCNPJ_usaSoOsDigitos()
        {
            using (new ApiTeste())
            {
                // Cnpj is passed with punctuation while the accounts file holds digits only, so a
                // match shows the lookup uses just the digits.
                Assert.Equal(ApiTeste.Conta.ToString(), new ComunicacaoAPIServico().ObterContaIdByCNPJ(ApiTeste.Cnpj));
            }
        }
    }
}
