/*
 * Fetches one page of ItemVenda rows for the given sale codes and maps each row to ItemVendaDto.
 * CodigoItemVenda, CodigoVenda, CodigoMedico, CodigoVisitador, CodigoGrupo and CodigoProduto are
 * turned into strings, and the percentage, value and date fields are copied as they are. The
 * caller pages through the set by raising skip in steps of Constants.GetRegistro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardService.Dominio;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using DashboardService.Dominio.Contexto;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class ItemVendaServico : BaseService<ItemVendaDto>
    {
        /// <summary>
        /// listaVenda is matched with Contains, which Entity Framework turns into an IN list; an
        /// empty list matches no rows and gives an empty result.
        /// </summary>
        public List<ItemVendaDto> Get(List<long> listaVenda, int skip)
        {
            // The context lives only for this call, so ToList must run the query before the block
            // disposes it; IntegracaoId in each DTO is taken from CodigoItemVenda.
            using (var _context = new Contexto())
            {
                try
                {
                    // AsNoTracking skips change tracking for these read-only rows. Ordering by
                    // CodigoVenda and then CodigoItemVenda keeps each sale's items together and
                    // gives Skip and Take the same order on every call, so page n starts at skip =
                    // (n − 1) × GetRegistro.
                    return _context.ItemVenda
                            .AsNoTracking()
                            .Where(iv => listaVenda.Contains(iv.CodigoVenda))
                            .OrderBy(x => x.CodigoVenda)
                            .ThenBy(x => x.CodigoItemVenda)
                            .Skip(skip)
                            .Take(Constants.GetRegistro)
                            .Select(itemVenda => new ItemVendaDto
                            {
                                IntegracaoId = ((int)itemVenda.CodigoItemVenda).ToString(),
                                CodigoVenda = ((int)itemVenda.CodigoVenda).ToString(),
                                CodigoMedico = ((int)itemVenda.CodigoMedico).ToString(),
                                CodigoVisitador = ((int)itemVenda.CodigoVisitador).ToString(),
                                PercentualAcrescimoItemVenda = itemVenda.PercentualAcrescimoItemVenda,
                                PercentualComissaoItem = itemVenda.PercentualComissaoItem,
                                PercentualDescontoEstornoItem = itemVenda.PercentualDescontoEstornoItem,
                                PercentualDescontoItemVenda = itemVenda.PercentualDescontoItemVenda,
                                QuantidadeItemVenda = itemVenda.QuantidadeItemVenda,
                                ValorAcrescimoItemVenda = itemVenda.ValorAcrescimoItemVenda,
                                ValorCustoItemVenda = itemVenda.ValorCustoItemVenda,
                                ValorDescontoEstornoItem = itemVenda.ValorDescontoEstornoItem,
                                ValorDescontoItemVenda = itemVenda.ValorDescontoItemVenda,
                                ValorVendaItemVenda = itemVenda.ValorVendaItemVenda,
                                DataAlteracao = itemVenda.DataAlteracao,
                                DataDeCadastro = itemVenda.DataDeCadastro,
                                ValorLiquidoItemVenda = itemVenda.ValorLiquidoItemVenda,
                                CodigoGrupo = ((int)itemVenda.CodigoGrupo).ToString(),
                                CodigoProduto = ((int)itemVenda.CodigoProduto).ToString(),
                                UnidadeMedidaId = itemVenda.UnidadeMedidaId
                            }).ToList();
                }
                catch (Exception ex)
                {
                    // Failures are rethrown as a generic Exception with only the original message
                    // appended.
                    throw new Exception($"Ocorreu um erro ao recuperar os itens! => {ex.Message}");
                }

            }
        }
    }
}
