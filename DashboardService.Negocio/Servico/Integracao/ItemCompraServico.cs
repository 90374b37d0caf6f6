/*
 * Reads one page of ItemNotaFiscalEntrada rows whose NotaEntradaId is in the given list and copies
 * them into ItemCompraDto objects, with group and product codes written as text. The caller pages
 * through the set by raising skip in steps of the fixed page size Constants.GetRegistro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardService.Dominio;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using DashboardService.Dominio.Contexto;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class ItemCompraServico : BaseService<ItemCompraDto>
    {
        /// <summary>
        /// An empty listaCompra matches no rows and gives an empty list, as does a skip past the
        /// last match; for example, skip = 2 × GetRegistro returns the third page.
        /// </summary>
        public List<ItemCompraDto> Get(List<int> listaCompra, int skip)
        {
            using (var _context = new Contexto())
            {
                try
                {
                    // The ordering must come before Skip and Take, because Entity Framework only
                    // pages an ordered query; it ends on the item's key, so every page sees one order.
                    var itensCompra = _context.ItemNotaFiscalEntrada
                            .AsNoTracking()
                            .Where(x => listaCompra.Contains(x.NotaEntradaId))
                            .OrderBy(x => x.DataDeCadastro)
                            .ThenBy(x => x.Serie).ThenBy(x => x.Numero).ThenBy(x => x.CodigoFornecedor).ThenBy(x => x.DataOperacao)
                            .ThenBy(x => x.HoraOperacao).ThenBy(x => x.CodigoGrupo).ThenBy(x => x.CodigoProduto)
                            .Skip(skip)
                            .Take(Constants.GetRegistro);

                    // The projection is composed into the same query, and ToList runs it here,
                    // inside the using block, because the context is disposed when the block ends.
                    return itensCompra.Select(itemCompra => new ItemCompraDto
                    {
                        NotaEntradaId = itemCompra.NotaEntradaId,
                        Serie = itemCompra.Serie,
                        Numero = itemCompra.Numero,
                        CodigoFornecedor = itemCompra.CodigoFornecedor,
                        DataOperacao = itemCompra.DataOperacao,
                        HoraOperacao = itemCompra.HoraOperacao,
                        CodigoGrupo = ((int)itemCompra.CodigoGrupo).ToString(),
                        CodigoProduto = ((int)itemCompra.CodigoProduto).ToString(),
                        Quantidade = itemCompra.Quantidade,
                        ValorTotal = itemCompra.ValorTotal,
                        ValorUnitario = itemCompra.ValorUnitario,
                        DataAlteracao = itemCompra.DataAlteracao,
                        DataDeCadastro = itemCompra.DataDeCadastro
                    }).ToList();
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a plain Exception carrying only the original
                    // message text, without the original exception attached as its inner
                    // exception.
                    throw new Exception($"Ocorreu um erro ao recuperar os itens da compra! => {ex.Message}");
                }

            }
        }
    }
}
