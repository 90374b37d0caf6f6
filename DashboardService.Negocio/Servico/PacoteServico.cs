/*
 * Builds one page of each package kind that ComunicacaoAPIServico sends. Each method opens the
 * services it needs in using blocks, calls them all with the same skip, and puts the returned
 * lists into one DTO together with the account id. The lists in a package therefore hold the same
 * page number of different queries, so some may be empty while others still have rows. The caller
 * keeps raising skip until a package fails its validity check.
 */
#region References

using DashboardService.Infra;
using DashboardService.Negocio.Dtos.Pacote;
using DashboardService.Negocio.Servico.Integracao;
using System;
using System.Collections.Generic;
using System.Configuration;

#endregion References

namespace DashboardService.Negocio.Servico
{
    #region Public Classes

    public class PacoteServico
    {
        #region Pacotes

        #region MontarPacoteLocalizacao

        /// <summary>
        /// Location package: page skip of the cities, districts, states, countries, units and
        /// product groups changed since the last sync, plus the ABC curve.
        /// </summary>
        public PacoteLocalizacaoDto MontarPacoteLocalizacao(
            DateTime ultimaSincronizada,
            Guid contaId,
            int skip,
            bool primeiraSync,
            bool estoqueSync)
        {
            // Each service is disposed once the package is built, even if one of the Get calls
            // throws.
            using (var bairroServico = new BairroServico())
            using (var estadoServico = new EstadoServico())
            using (var paisServico = new PaisServico())
            using (var cidadeServico = new CidadeServico())
            using (var unidadeMedidaServico = new UnidadeMedidaServico())
            using (var grupoProdutoServico = new GrupoProdutoServico())
            using (var estoqueServico = new EstoqueServico())
            {
                // Units and product groups also receive estoqueSync; the ABC curve is asked only
                // for the offset, with no sync date.
                return new PacoteLocalizacaoDto
                {
                    ContaId = contaId,
                    CidadesDto = cidadeServico.Get(ultimaSincronizada, skip, primeiraSync),
                    BairrosDto = bairroServico.Get(ultimaSincronizada, skip, primeiraSync),
                    EstadosDto = estadoServico.Get(ultimaSincronizada, skip, primeiraSync),
                    PaisesDto = paisServico.Get(ultimaSincronizada, skip, primeiraSync),
                    UnidadeMedidasDto = unidadeMedidaServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync),
                    GruposProdutoDto = grupoProdutoServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync),
                    CurvaAbcDto = estoqueServico.GetCurvaAbc(skip)
                };
            }
        }

        #endregion MontarPacoteLocalizacao

        #region MontarPacoteVisitador

        /// <summary>
        /// Visitor package: visitors, doctors, clients and sellers are fetched by date and
        /// first-sync flag; only the branch query also receives estoqueSync.
        /// </summary>
        public PacoteVisitadorDto MontarPacoteVisitador(
            DateTime ultimaSincronizada,
            Guid contaId,
            int skip,
            bool primeiraSync,
            bool estoqueSync)
        {
            using (var visitadorServico = new VisitadorServico())
            using (var medicoServico = new MedicoServico())
            using (var clienteServico = new ClienteServico())
            using (var vendedorServico = new VendedorServico())
            using (var filialServico = new FilialServico())
            {
                return new PacoteVisitadorDto
                {
                    ContaId = contaId,
                    VisitadoresDto =
                        visitadorServico.Get(ultimaSincronizada, skip, primeiraSync),
                    MedicosDto =
                        medicoServico.Get(ultimaSincronizada, skip, primeiraSync),
                    ClientesDto =
                        clienteServico.Get(ultimaSincronizada, skip, primeiraSync),
                    VendedoresDto =
                        vendedorServico.Get(ultimaSincronizada, skip, primeiraSync),
                    FiliaisDto = filialServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync)
                };
            }
        }

        #endregion MontarPacoteVisitador

        #region MontarPacoteVenda

        /// <summary>
        /// In the sales package, the optional sales start date goes only to the sales query, which
        /// takes it in place of the first-sync and stock flags; stock, GetSaldoDia and purchases
        /// use the date and both flags.
        /// </summary>
        public PacoteVendaDto MontarPacoteVenda(
            DateTime ultimaSincronizada,
            Guid contaId,
            int skip,
            bool primeiraSync,
            bool estoqueSync,
            DateTime? dataInicioSincronizacaoVendas = null)
        {
            // One stock service supplies both the stock list and the GetSaldoDia movement list.
            using (var estoqueServico = new EstoqueServico())
            using (var vendaServico = new VendaServico())
            using (var compraServico = new CompraServico())
            {
                // The lists are filled in the order written, so the sales query runs before stock,
                // stock movement and purchases.
                return new PacoteVendaDto
                {
                    ContaId = contaId,
                    VendasDto = vendaServico.Get(ultimaSincronizada, skip, dataInicioSincronizacaoVendas),
                    EstoquesDto =
                        estoqueServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync),
                    MovimentoEstoqueDto = estoqueServico.GetSaldoDia(ultimaSincronizada, skip, primeiraSync, estoqueSync),
                    ComprasDto = compraServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync)
                };
            }
        }

        #endregion MontarPacoteVenda

        #region MontarPacoteProdutos

        /// <summary>
        /// Product package for the ids collected by the sales loop: formulas, sale items and
        /// formula items by sale id, and purchase items by purchase id, all at the same skip.
        /// </summary>
        public PacoteProdutoDto MontarPacoteProdutos(List<long> listaVenda, Guid contaId, int skip, List<int> listaCompra)
        {
            using (var itemVendaServico = new ItemVendaServico())
            using (var formulaVendaServico = new FormulaVendaServico())
            using (var itemFormulaVendaServico = new ItemFormulaVendaServico())
            using (var itemCompraServico = new ItemCompraServico())
            {
                return new PacoteProdutoDto
                {
                    ContaId = contaId,
                    FormulasDto = formulaVendaServico.Get(listaVenda, skip),
                    ItensDto = itemVendaServico.Get(listaVenda, skip),
                    ItensFormulaVendaDto = itemFormulaVendaServico.Get(listaVenda, skip),
                    ItensCompraDto = itemCompraServico.Get(listaCompra, skip)
                };
            }
        }

        #endregion MontarPacoteProdutos

        #region MontarPacoteEstoque

        public PacoteEstoqueDto MontarPacoteEstoque(
            DateTime ultimaSincronizada,
            Guid contaId,
            int skip,
            bool primeiraSync,
            bool estoqueSync)
        {
            // DescricaoProdutoWIN1252 is read on every call; Convert.ToBoolean turns a missing
            // setting into false and throws FormatException on any text other than true or false.
            var existeDescricaoProdutoFormatoWIN1252 = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("DescricaoProdutoWIN1252"));
            using (var produtoServico = new ProdutoServico())
            using (var formaFarmaceuticaServico = new FormaFarmaceuticaServico())
            {
                // True selects produtoServico.Get and false selects Get2; the
                // FormaFarmaceuticaServico list is built the same way in both branches.
                if (existeDescricaoProdutoFormatoWIN1252)
                {
                    return new PacoteEstoqueDto
                    {
                        ContaId = contaId,
                        FormasFarmaceuticasDto =
                            formaFarmaceuticaServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync),
                        ProdutosDto =
                            produtoServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync)
                    };
                }

                return new PacoteEstoqueDto
                {
                    ContaId = contaId,
                    FormasFarmaceuticasDto =
                            formaFarmaceuticaServico.Get(ultimaSincronizada, skip, primeiraSync, estoqueSync),
                    ProdutosDto =
                            produtoServico.Get2(ultimaSincronizada, skip, primeiraSync, estoqueSync)
                };
            }
        }

        #endregion MontarPacoteEstoque

        #endregion Pacotes
    }

    #endregion Public Classes
}
