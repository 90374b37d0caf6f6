/*
 * Pages sales for the integration sync and maps each one to VendaDto: codes become strings, and
 * amounts, percentages, status and dates are copied. Sales without a change date first get the
 * current time so the change-date filter can reach them. There is no first-sync flag here, so the
 * caller's DataUltimaSincronizacao is used as given. An optional start date can further limit the
 * results by emission date.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class VendaServico : BaseService<VendaDto>
    {
        /// <summary>
        /// Results are ordered by sale code. With skip 0 the first Constants.GetRegistro sales come
        /// back, and the caller moves skip forward by that count for each next page.
        /// </summary>
        public List<VendaDto> Get(DateTime DataUltimaSincronizacao, int skip, DateTime? DataInicioVendasSincronizadas = null)
        {
            using (var _contexto = new Contexto())
            {
                try
                {
                    #region [Todos Registro DataAlteracao = NULL]
                    var Vendas = _contexto.Venda.Where(x => x.DataAlteracao == null).ToList();

                    if (Vendas.Count > 0)
                    {
                        foreach (var entidade in Vendas)
                        {
                            entidade.DataAlteracao = DateTime.Now;
                            _contexto.SaveChanges();
                        }
                    }
                    #endregion

                    return _contexto.Venda.AsNoTracking()
                        .Where(v => v.DataAlteracao >= DataUltimaSincronizacao)
                        .Where(v => !DataInicioVendasSincronizadas.HasValue || v.DataEmissaoVenda >= DataInicioVendasSincronizadas)
                        .OrderBy(x => x.CodigoVenda)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(x => new VendaDto()
                        {
                            IntegracaoId = ((int)x.CodigoVenda).ToString(),
                            CodigoCliente = ((int)x.CodigoCliente).ToString(),
                            CodigoConvenio = ((int)x.CodigoConvenio).ToString(),
                            CodigoFilial = ((int)x.CodigoFilial).ToString(),
                            CodigoVendedor = ((int)x.CodigoVendedor).ToString(),
                            CodigoVisitador = ((int)x.CodigoVisitador).ToString(),
                            PercentualAcrescimoVenda = x.PercentualAcrescimoVenda,
                            PercentualDescontoEstornoVenda = x.PercentualDescontoEstornoVenda,
                            PercentualDescontoVenda = x.PercentualDescontoVenda,
                            StatusOrcamentoVenda = x.StatusOrcamentoVenda,
                            OrcamentoVenda = x.OrcamentoVenda,
                            StatusVenda = x.StatusVenda,
                            ValorTaxaEntregaVenda = x.ValorTaxaEntregaVenda,
                            ValorBrutoVenda = x.ValorBrutoVenda,
                            ValorDescontoEstornoVenda = x.ValorDescontoEstornoVenda,
                            ValorEntradaVenda = x.ValorEntradaVenda,
                            ValorAcrescimoVenda = x.ValorAcrescimoVenda,
                            ValorDescontoVenda = x.ValorDescontoVenda,
                            ValorLiquidoVenda = x.ValorLiquidoVenda,
                            ValorTotalVenda = x.ValorTotalVenda,
                            DataAlteracao = x.DataAlteracao,
                            DataEmissaoVenda = x.DataEmissaoVenda,
                            DataDeCadastro = x.DataDeCadastro,
                            HoraEmissaoVenda = x.HoraEmissaoVenda
                        })
                        .ToList();
                }
                catch (Exception e)
                {
                    throw new Exception("Ocorreu um erro ao recuperar as Vendas! => " + e.Message);
                }
            }
        }
    }
}
