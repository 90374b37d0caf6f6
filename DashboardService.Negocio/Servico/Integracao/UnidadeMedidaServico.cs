/*
 * Pages units of measure for the integration sync, keyed by their abbreviation. Units with no
 * change date are given the current time and saved. Those changed since the cutoff are then read
 * in abbreviation order and mapped to UnidadeMedidaDto. A first sync or a stock sync sets the
 * cutoff to DateTime.MinValue, so every unit is returned.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class UnidadeMedidaServico : BaseService<UnidadeMedidaDto>
    {
        public List<UnidadeMedidaDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
        {
            using (var _contexto = new Contexto())
            {
                try
                {
                    DataUltimaSincronizacao = primeiraSync || estoqueSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    #region [Todos Registro DataAlteracao = NULL]
                    // Each dated unit is saved inside the loop, so the new dates are committed
                    // before the paged query below runs.
                    var UnidadeMedidas = _contexto.UnidadeMedida.Where(x => x.DataAlteracao == null).ToList();

                    if (UnidadeMedidas.Count > 0)
                    {
                        foreach (var item in UnidadeMedidas)
                        {
                            item.DataAlteracao = DateTime.Now;
                            _contexto.SaveChanges();
                        }
                    }
                    #endregion

                    // The abbreviation is both the sort key for Skip/Take and the IntegracaoId, so
                    // pages follow that id's order.
                    return _contexto.UnidadeMedida
                        .Where(x => x.DataAlteracao >= DataUltimaSincronizacao)
                        .OrderBy(x => x.SiglaUnidade)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(unidade => new UnidadeMedidaDto()
                        {
                            IntegracaoId = unidade.SiglaUnidade,
                            Descricao = unidade.DescricaoUnidade,
                            DataAlteracao = unidade.DataAlteracao,
                            DataDeCadastro = unidade.DataDeCadastro
                        })
                        .ToList();
                }
                catch (Exception e)
                {
                    throw new Exception("Ocorreu um erro ao recuperar as Unidades de Medida! => " + e.Message);
                }
            }
        }
    }
}
