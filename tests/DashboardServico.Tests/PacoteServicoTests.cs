/*
 * Calls the PacoteServico builders, plus ProdutoServico and CompraServico directly, on rows
 * inserted into the truncated test database. The window starts one hour before _agora. Rows dated
 * _agora fall inside it, and rows at _antigo, two days back, fall inside only when the first-sync
 * flag is true. Rows with NULL dt_alter are included and get dt_alter written back. Results are
 * paged 100 rows at a time by the skip argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardService.Dominio.Contexto;
using DashboardService.Negocio.Servico;
using DashboardService.Negocio.Servico.Integracao;
using Xunit;

namespace DashboardServico.Tests
{
    /// <summary>
    /// Each package builder against the test database: the date filter, a first sync, the stamping
    /// of undated rows and paging.
    /// </summary>
    public class PacoteServicoTests
    {
        /// <summary>
        /// Conta is only passed along to the builders; nothing here checks it.
        /// </summary>
        private static readonly Guid Conta = Guid.NewGuid();
        private readonly DateTime _agora = DateTime.Now;
        private readonly DateTime _antigo = DateTime.Now.AddDays(-2);

        public PacoteServicoTests()
        {
            BancoTeste.Preparar();
        }

        [Fact]
        public void MontarPacoteLocalizacao_filtraPorDataCarimbaSemDataEPagina()
        {
            // 101 bairros is one more than a page, so the second page must hold exactly bairro
            // 101.
            BancoTeste.Executar("INSERT INTO data.bairro SELECT g, 'Bairro ' || g, @p0, @p0 FROM generate_series(1, 101) g", _agora);
            // Cidade 1 has a NULL dt_alter and cidade 2 is dated _antigo, to test stamping and the
            // date filter.
            BancoTeste.Executar("INSERT INTO data.cidade VALUES (1, 'Sem data', '3550308', NULL, @p0), (2, 'Antiga', '3304557', @p1, @p1)", _agora, _antigo);
            BancoTeste.Executar("INSERT INTO data.estado VALUES ('SP', 'São Paulo', @p0, @p0)", _agora);
            BancoTeste.Executar("INSERT INTO data.pais VALUES (55, 'Brasil', @p0, @p0)", _agora);
            BancoTeste.Executar("INSERT INTO data.unidade VALUES ('MG', 'P', 1, 'Miligrama', @p0, @p0)", _agora);
            BancoTeste.Executar("INSERT INTO data.grupo (codigogrupo, descricaogrupo, dt_alter, dt_creation) VALUES (3, 'Cápsulas', @p0, @p0)", _agora);
            // This parametro row supplies the percentage that comes back as CurvaA 80 in the
            // package.
            BancoTeste.Executar("INSERT INTO data.parametro (razaosocialempresa, percentualclassea, tipogeracaocurva) VALUES ('Farmácia', 80, 1)");
            var servico = new PacoteServico();

            // The arguments are window start, account, skip and first-sync flag, followed by a
            // false flag.
            var pagina1 = servico.MontarPacoteLocalizacao(_agora.AddHours(-1), Conta, 0, false, false);
            var pagina2 = servico.MontarPacoteLocalizacao(_agora.AddHours(-1), Conta, 100, false, false);
            // First-sync true includes cidade 2 too, even though it is two days old.
            var primeira = servico.MontarPacoteLocalizacao(_agora.AddHours(-1), Conta, 0, true, false);

            Assert.Equal(Enumerable.Range(1, 100).Select(i => i.ToString()), pagina1.BairrosDto.Select(b => b.IntegracaoId));
            Assert.Equal("101", pagina2.BairrosDto.Single().IntegracaoId);
            Assert.Equal("1", pagina1.CidadesDto.Single().IntegracaoId);
            // The NULL-dated cidade was sent and then stamped, so its dt_alter is no longer null.
            Assert.NotNull(BancoTeste.Executar("SELECT dt_alter FROM data.cidade WHERE codigocidade = 1"));
            Assert.Equal(new[] { "1", "2" }, primeira.CidadesDto.Select(c => c.IntegracaoId));
            Assert.Equal("SP", pagina1.EstadosDto.Single().SiglaEstado);
            Assert.Equal("55", pagina1.PaisesDto.Single().IntegracaoId);
            Assert.Equal("MG", pagina1.UnidadeMedidasDto.Single().IntegracaoId);
            Assert.Equal("3", pagina1.GruposProdutoDto.Single().IntegracaoId);
            Assert.Equal(80m, pagina1.CurvaAbcDto.CurvaA);
            // The curve and the other lists come only on the first page: page two has a null
            // CurvaA and no cidades.
            Assert.Null(pagina2.CurvaAbcDto.CurvaA);
            Assert.Empty(pagina2.CidadesDto);
        }

        [Fact]
        public void MontarPacoteVisitador_mapeiaCodigosEVazios()
        {
            // The visitador row leaves dt_alter empty, and the check after the build shows it was
            // stamped.
            BancoTeste.Executar("INSERT INTO data.visitador VALUES (7, 1, 2, 'Visitador', '01000-000', 'Rua A', '10', NULL, NULL, @p0)", _agora);
            BancoTeste.Executar("INSERT INTO data.medico VALUES (8, 1, 2, 7, 'Médica', 'F', NULL, NULL, NULL, @p0, @p0)", _agora);
            BancoTeste.Executar("INSERT INTO data.cliente (codigocliente, codigobairro, codigocidade, nomecliente, dt_alter) VALUES (9, 1, 2, 'Cliente', @p0)", _agora);
            // The vendedor is dated _antigo, outside the window, so VendedoresDto comes back
            // empty.
            BancoTeste.Executar("INSERT INTO data.vendedor VALUES (4, 2, 'v@x', 'M', 'Vend', 'Vendedor', @p1, @p1)", _agora, _antigo);
            BancoTeste.Executar("INSERT INTO data.filial VALUES (1, '1', NULL, NULL, 'Matriz', 'Matriz', 0, @p0), (2, '2', NULL, NULL, 'Loja', 'Loja', 2, @p0)", _agora);

            var pacote = new PacoteServico().MontarPacoteVisitador(_agora.AddHours(-1), Conta, 0, false, false);

            Assert.Equal("7", pacote.VisitadoresDto.Single().IntegracaoId);
            Assert.NotNull(BancoTeste.Executar("SELECT dt_alter FROM data.visitador"));
            Assert.Equal("7", pacote.MedicosDto.Single().CodigoVisitador);
            var cliente = pacote.ClientesDto.Single();
            // The cliente has no state, and CodigoEstado comes back as an empty string rather than
            // null.
            Assert.Equal("", cliente.CodigoEstado);
            // No dt_creation is given for the cliente, yet DataDeCadastro lands within the last
            // minute.
            Assert.True(cliente.DataDeCadastro > _agora.AddMinutes(-1));
            Assert.Empty(pacote.VendedoresDto);
            Assert.Equal(new[] { "", "2" }, pacote.FiliaisDto.Select(f => f.CodigoCidade));
        }

        [Fact]
        public void MontarPacoteEstoque_peloEntityFrameworkEPeloSql()
        {
            BancoTeste.Executar("INSERT INTO data.formafarmaceutica (codigoforma, descricaoforma, usoforma, dt_alter, dt_creation) VALUES (1, 'Cápsula', 'Oral', @p0, @p0)", _agora);
            // Product 120 has a NULL dt_alter and cost values 10, 11 and 12; product 121 is old
            // and has no stock or cost values.
            BancoTeste.Executar("INSERT INTO data.produto VALUES (3, 120, 'Sem data', NULL, @p0, 'MG', 5, 1, 2, 10, 11, 12), (3, 121, 'Antigo', @p1, @p1, 'MG', NULL, NULL, NULL, NULL, NULL, NULL)", _agora, _antigo);

            var pacote = new PacoteServico().MontarPacoteEstoque(_agora.AddHours(-1), Conta, 0, false, false);
            // The SQL path is run with the first-sync flag true, so it returns the old product 121
            // as well.
            var sql = new ProdutoServico().Get(_agora.AddHours(-1), 0, true, false);

            Assert.Equal("1", pacote.FormasFarmaceuticasDto.Single().IntegracaoId);
            var produto = pacote.ProdutosDto.Single();
            Assert.Equal(new object[] { "3-120", "3", "120", "Sem data", 5m, 1 }, new object[] { produto.IntegracaoId, produto.CodigoGrupo, produto.CodigoProduto, produto.Descricao, produto.EstoqueMinimo, produto.CurvaAbc });
            // The package built through Entity Framework leaves ValorCusto null, while the SQL
            // path below fills it with 10.
            Assert.Null(produto.ValorCusto);
            Assert.Equal(new[] { "3-120", "3-121" }, sql.Select(p => p.IntegracaoId));
            Assert.Equal(new decimal?[] { 10, 11, 12 }, new[] { sql[0].ValorCusto, sql[0].ValorCustoReferencia, sql[0].ValorCustoMedio });
            Assert.Null(sql[1].EstoqueMinimo);
            Assert.Equal("Sem data", sql[0].Descricao);
        }

        [Fact]
        public void MontarPacoteVenda_ultimoSaldoSaldoDiarioEComprasNumeradas()
        {
            var ontem = _agora.Date.AddDays(-1).AddHours(10);
            // Sale 1 has no change date and is created now. Sale 2 has a recent change date but an
            // emission two days old, and only sale "1" is expected.
            BancoTeste.Executar(BancoTeste.Venda, 1L, null, _agora);
            BancoTeste.Executar(BancoTeste.Venda, 2L, _agora, _antigo);
            const string movimento = "INSERT INTO data.movimentoproduto (codigomovimentoproduto, ajustemovimentoproduto, codigogrupo, codigoproduto, "
                + "saldoproduto, codigofilial, dt_alter, dt_creation, datahoramovimentoproduto, valorcustoproduto) VALUES (@p0, 0, 3, 120, @p1, 1, @p2, @p2, @p2, 4)";
            BancoTeste.Executar(movimento, 1L, 10m, ontem);
            // Two movements of the same product: balance 10 yesterday at ten o'clock and 7 five
            // minutes ago.
            BancoTeste.Executar(movimento, 2L, 7m, _agora.AddMinutes(-5));
            BancoTeste.Executar("INSERT INTO data.notafiscalentrada VALUES ('1', 100, 5, 5, @p0, 1, 90, NULL, @p0), ('1', 101, 5, NULL, @p0, 1, 30, @p0, @p0), "
                + "('1', 102, 5, NULL, @p0, 1, 10, NULL, @p0)", _agora);

            // Only the latest balance, 7, appears in EstoquesDto.
            var pacote = new PacoteServico().MontarPacoteVenda(_agora.AddHours(-1), Conta, 0, false, false, _agora.Date);
            // A window starting yesterday returns both movements in time order, 10 then 7, each
            // with cost 4.
            var saldoDia = new PacoteServico().MontarPacoteVenda(ontem.Date, Conta, 0, false, false).MovimentoEstoqueDto;

            Assert.Equal("1", pacote.VendasDto.Single().IntegracaoId);
            Assert.Equal(7m, pacote.EstoquesDto.Single().Saldo);
            Assert.Equal(new[] { 10m, 7m }, saldoDia.Select(m => m.Saldo));
            Assert.Equal(4m, saldoDia[0].ValorCusto);
            // Invoice 100 already has id 5, and the two without an id are numbered on from it as 6
            // and 7.
            Assert.Equal(new[] { "5", "6", "7" }, pacote.ComprasDto.Select(c => c.IntegracaoId));

            // With no invoice numbered yet, each one is numbered from 1.
            BancoTeste.Executar("UPDATE data.notafiscalentrada SET idnotafiscalentrada = NULL");
            // With every id cleared, numbering starts at 1, giving 1, 2 and 3.
            Assert.Equal(new[] { "1", "2", "3" }, new CompraServico().Get(_agora, 0, true, false).Select(c => c.IntegracaoId));
        }

        [Fact]
        public void MontarPacoteProdutos_soDasVendasEComprasPedidas()
        {
            BancoTeste.Executar(BancoTeste.ItemVenda, 1L, _agora);
            BancoTeste.Executar(BancoTeste.ItemVenda, 2L, _agora);
            // Only sale 1 gets a formula row, while formula items exist for both sales, so the
            // filter on sale numbers is tested on each list.
            BancoTeste.Executar("INSERT INTO data.formulavenda (numeroformula, numerovenda, codigoforma) VALUES (1, 1, 1)");
            BancoTeste.Executar("INSERT INTO data.itemformulavenda (codigogrupo, codigoproduto, numerovenda, numeroformula, sequenciaitemformulavenda) "
                + "VALUES (3, 120, 1, 1, 1), (3, 120, 2, 1, 1)");
            BancoTeste.Executar("INSERT INTO data.itemnotafiscalentrada (serienota, numeronota, horaoperacao, dataoperacao, codigofornecedor, idnotafiscalentrada, codigogrupo, "
                + "codigoproduto, dt_creation) VALUES ('1', 101, @p0, @p0, 5, 6, 3, 120, @p0), ('1', 101, @p0, @p0, 5, 6, 3, 121, @p0), ('1', 100, @p0, @p0, 5, 5, 3, 121, @p0)", _agora);
            var servico = new PacoteServico();

            // Asks only for sale 1 and invoice 6, so sale 2 and invoice 100's item must be left
            // out.
            var pacote = servico.MontarPacoteProdutos(new List<long> { 1 }, Conta, 0, new List<int> { 6 });
            // Empty sale and invoice lists give a package that Valid reports as not valid.
            var vazio = servico.MontarPacoteProdutos(new List<long>(), Conta, 0, new List<int>());

            Assert.Equal("1", pacote.ItensDto.Single().CodigoVenda);
            Assert.Equal("1", pacote.FormulasDto.Single().CodigoVenda);
            Assert.Equal("1", pacote.ItensFormulaVendaDto.Single().CodigoVenda);
            Assert.Equal(new[] { "6/120", "6/121" }, pacote.ItensCompraDto.Select(i => i.NotaEntradaId + "/" + i.CodigoProduto));
            Assert.False(vazio.Valid());
            using (var contexto = new Contexto())
            {
                // Reads invoice 6 items back through the Entity Framework Contexto, matching the
                // two products 120 and 121 in the package.
                Assert.Equal(new long[] { 120, 121 }, contexto.ItemNotaFiscalEntrada.Where(i => i.NotaEntradaId == 6).ToList().Select(i => i.CodigoProduto).OrderBy(p => p));
            }
        }

        [Fact]
        public void MontarPacoteProdutos_paginasSemRepetirNemPerderLinhas()
        {
            // 201 item rows spread over sales 0, 1 and 2 by g % 3, more than two pages' worth.
            BancoTeste.Executar("INSERT INTO data.itemvenda (sequenciaitemvenda, numerovenda) SELECT g, g % 3 FROM generate_series(1, 201) g");
            BancoTeste.Executar("INSERT INTO data.formulavenda (numeroformula, numerovenda) SELECT g, g % 3 FROM generate_series(1, 201) g");
            BancoTeste.Executar("INSERT INTO data.itemformulavenda (codigogrupo, codigoproduto, numerovenda, numeroformula, sequenciaitemformulavenda) "
                + "SELECT 3, 120, g % 3, g, 1 FROM generate_series(1, 201) g");
            // The dt_creation column takes only three distinct values, so most rows tie on it,
            // while product codes differ per row.
            BancoTeste.Executar("INSERT INTO data.itemnotafiscalentrada (serienota, numeronota, horaoperacao, dataoperacao, codigofornecedor, idnotafiscalentrada, "
                + "codigoproduto, dt_creation) SELECT '1', 100, @p0 + g * interval '1 second', @p0, 5, 6, g, @p0 + g % 3 * interval '1 second' FROM generate_series(1, 201) g", _agora);
            var servico = new PacoteServico();

            // Skips 0, 100 and 200 cover the 201 rows; the distinct counts of 201 show no row was
            // repeated or dropped between pages.
            var paginas = new[] { 0, 100, 200 }.Select(skip => servico.MontarPacoteProdutos(new List<long> { 0, 1, 2 }, Conta, skip, new List<int> { 6 })).ToList();

            Assert.Equal(201, paginas.SelectMany(p => p.ItensDto).Select(i => i.CodigoVenda + "/" + i.IntegracaoId).Distinct().Count());
            Assert.Equal(201, paginas.SelectMany(p => p.FormulasDto).Select(f => f.IntegracaoId).Distinct().Count());
            Assert.Equal(201, paginas.SelectMany(p => p.ItensFormulaVendaDto).Select(i => i.CodigoFormulaVenda).Distinct().Count());
            Assert.Equal(201, paginas.SelectMany(p => p.ItensCompraDto).Select(i => i.CodigoProduto).Distinct().Count());
        }
    }
}
