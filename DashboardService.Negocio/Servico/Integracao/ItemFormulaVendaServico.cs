/*
 * Returns one page of ItemFormulaVenda rows whose CodigoVenda is in the given list, mapped to
 * ItemFormulaVendaDto with the numeric codes written as text. The caller sets the offset with
 * skip, and Constants.GetRegistro fixes the page size.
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
    public class ItemFormulaVendaServico : BaseService<ItemFormulaVendaDto>
    {
        /// <summary>
        /// With an empty listaVenda, or a skip beyond the last match, the result is an empty list.
        /// </summary>
        public List<ItemFormulaVendaDto> Get(List<long> listaVenda, int skip)
        {
            using (var _context = new Contexto())
            {
                try
                {
                    // Sorting by sale, formula, item sequence, group and product gives Skip and
                    // Take the same order on every call. No AsNoTracking is needed here because
                    // the query ends in a DTO projection, which the context does not track; ToList
                    // runs the query before the context is disposed.
                    return _context.ItemFormulaVenda
                            .Where(x => listaVenda.Contains(x.CodigoVenda))
                            .OrderBy(x => x.CodigoVenda)
                            .ThenBy(x => x.CodigoFormulaVenda).ThenBy(x => x.SequenciaItemFormulaVenda)
                            .ThenBy(x => x.CodigoGrupo).ThenBy(x => x.CodigoProduto)
                            .Skip(skip)
                            .Take(Constants.GetRegistro)
                            .Select(item => new ItemFormulaVendaDto
                            {
                                CodigoGrupo = ((int)item.CodigoGrupo).ToString(),
                                CodigoProduto = ((int)item.CodigoProduto).ToString(),
                                SequenciaItemFormulaVenda = ((int)item.SequenciaItemFormulaVenda).ToString(),
                                CodigoFormulaVenda = ((int)item.CodigoFormulaVenda).ToString(),
                                CodigoVenda = ((int)item.CodigoVenda).ToString(),
                                Quantidade = item.Quantidade,
                                ValorUnitario = item.ValorUnitario,
                                ValorTotal = item.ValorTotal,
                                DataAlteracao = item.DataAlteracao,
                                DataDeCadastro = item.DataDeCadastro,

                                UnidadeMedidaId = item.UnidadeMedidaId,
                                QuantidadeCalculada = item.QuantidadeCalculada,
                                Calculo = item.CalculoItem
                            }).ToList();
                }
                catch (Exception ex)
                {
                    // Errors surface as a new Exception whose message names the formula items and
                    // appends the original message.
                    throw new Exception($"Ocorreu um erro ao recuperar os Itens da Formula Venda! => {ex.Message}");
                }

            }
        }
    }
}
