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

    /// <summary>
    /// Builds each package page by querying the per-table services with the same sync date and row
    /// offset.
    /// </summary>
    public class PacoteServico
    {
        #region /*Pacotes*/

        /*Pacotes*/

        #region MontarPacoteLocalizacao

        /*MontarPacoteLocalizacao*/

        public PacoteLocalizacaoDto MontarPacoteLocalizacao(
            DateTime ultimaSincronizada,
            Guid contaId,
            int take,
            bool primeiraSync,
            bool estoqueSync)
        {
            using (var bairroServico = new BairroServico())
            using (var estadoServico = new EstadoServico())
            using (var paisServico = new PaisServico())
            using (var cidadeServico = new CidadeServico())
            using (var unidadeMedidaServico = new UnidadeMedidaServico())
            using (var grupoProdutoServico = new GrupoProdutoServico())
            using (var estoqueServico = new EstoqueServico())
            {
                // The ABC curve query gets only the offset, with no date filter, so it is paged
                // the same way regardless of primeiraSync.
                var pacoteLocalizacaoDto = new PacoteLocalizacaoDto
                {
                    ContaId = contaId,
                    CidadesDto = cidadeServico.Get(ultimaSincronizada, take, primeiraSync),
                    BairrosDto = bairroServico.Get(ultimaSincronizada, take, primeiraSync),
                    EstadosDto = estadoServico.Get(ultimaSincronizada, take, primeiraSync),
                    PaisesDto = paisServico.Get(ultimaSincronizada, take, primeiraSync),
                    UnidadeMedidasDto = unidadeMedidaServico.Get(ultimaSincronizada, take, primeiraSync, estoqueSync),
                    GruposProdutoDto = grupoProdutoServico.Get(ultimaSincronizada, take, primeiraSync, estoqueSync),
                    CurvaAbcDto = estoqueServico.GetCurvaAbc(take)
                };

                return pacoteLocalizacaoDto;
            }
        }

        #endregion MontarPacoteLocalizacao

        #region MontarPacoteVisitador

        /*MontarPacoteVisitador*/

        public PacoteVisitadorDto MontarPacoteVisitador(
            DateTime ultimaSincronizada,
            Guid contaId,
            int take,
            bool primeiraSync,
            bool estoqueSync)
        {
            using (var visitadorServico = new VisitadorServico())
            using (var medicoServico = new MedicoServico())
            using (var clienteServico = new ClienteServico())
            using (var vendedorServico = new VendedorServico())
            using (var filialServico = new FilialServico())
            {
                var pacoteVisitadorDto = new PacoteVisitadorDto
                {
                    ContaId = contaId,
                    VisitadoresDto =
                        visitadorServico.Get(ultimaSincronizada, take, primeiraSync),
                    MedicosDto =
                        medicoServico.Get(ultimaSincronizada, take, primeiraSync),
                    ClientesDto =
                        clienteServico.Get(ultimaSincronizada, take, primeiraSync),
                    VendedoresDto =
                        vendedorServico.Get(ultimaSincronizada, take, primeiraSync),
                    FiliaisDto = filialServico.Get(ultimaSincronizada, take, primeiraSync, estoqueSync)
                };

                return pacoteVisitadorDto;
            }
        }

        #endregion MontarPacoteVisitador

        #region MontarPacoteVenda

        /*MontarPacoteVenda*/

        public PacoteVendaDto MontarPacoteVenda(
            DateTime ultimaSincronizada,
            Guid contaId,
            int take,
            bool primeiraSync,
            bool estoqueSync,
            DateTime? dataInicioSincronizacaoVendas = null)
        {
            using (var estoqueServico = new EstoqueServico())
            using (var vendaServico = new VendaServico())
            using (var compraServico = new CompraServico())
            {
                // Sales and purchases from this page are later read by the caller to drive the
                // product package, so these two lists must keep their IntegracaoId set.
                var pacoteVendaDto = new PacoteVendaDto
                {
                    ContaId = contaId,
                    VendasDto = vendaServico.Get(ultimaSincronizada, take, dataInicioSincronizacaoVendas),
                    EstoquesDto =
                        estoqueServico.Get(ultimaSincronizada, take, primeiraSync, estoqueSync),
                    MovimentoEstoqueDto = estoqueServico.GetSaldoDia(ultimaSincronizada, take, primeiraSync, estoqueSync),
                    ComprasDto = compraServico.Get(ultimaSincronizada, take, primeiraSync, estoqueSync)
                };

                return pacoteVendaDto;
            }
        }

        #endregion MontarPacoteVenda

        #region MontarPacoteProdutos

        /*MontarPacoteProdutos*/

        public PacoteProdutoDto MontarPacoteProdutos(List<long> listaVenda, Guid contaId, int take, List<int> listaCompra)
        {
            using (var itemVendaServico = new ItemVendaServico())
            using (var formulaVendaServico = new FormulaVendaServico())
            using (var itemFormulaVendaServico = new ItemFormulaVendaServico())
            using (var itemCompraServico = new ItemCompraServico())
            {
                var pacoteProdutoDto = new PacoteProdutoDto
                {
                    ContaId = contaId,
                    FormulasDto = formulaVendaServico.Get(listaVenda, take),
                    ItensDto = itemVendaServico.Get(listaVenda, take),
                    ItensFormulaVendaDto = itemFormulaVendaServico.Get(listaVenda, take),
                    ItensCompraDto = itemCompraServico.Get(listaCompra, take)
                };

                return pacoteProdutoDto;
            }
        }

        #endregion MontarPacoteProdutos

        #region MontarPacoteEstoque

        /*MontarPacoteEstoque*/

        public PacoteEstoqueDto MontarPacoteEstoque(
            DateTime ultimaSincronizada,
            Guid contaId,
            int skip,
            bool primeiraSync,
            bool estoqueSync)
        {
            var existeDescricaoProdutoFormatoWIN1252 = Convert.ToBoolean(ConfigurationManager.AppSettings.Get("DescricaoProdutoWIN1252"));
            using (var produtoServico = new ProdutoServico())
            using (var formaFarmaceuticaServico = new FormaFarmaceuticaServico())
            {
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

        #endregion /*Pacotes*/
    }

    #endregion Public Classes
}
