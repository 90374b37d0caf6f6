/*
 * Serves countries to the integration sync one page at a time. Countries with no change date are
 * first given the current time, then those changed since the cutoff are read in code order and
 * mapped to PaisDto. On a first sync the cutoff becomes DateTime.MinValue, so the whole table
 * comes back page by page.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Dominio.Entidade;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class PaisServico : BaseService<PaisDto>
    {
        public List<PaisDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {
            using (var _contexto = new Contexto())
            {
                try
                {
                    // A first sync ignores the given date. Because every empty change date is
                    // filled in below, MinValue then makes the filter match all rows.
                    DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    #region [Todos Registro DataAlteracao = NULL]
                    // An empty change date can never satisfy the >= filter, so these rows are
                    // given a date first to let them through.
                    var Paises = _contexto.Pais.Where(x => x.DataAlteracao == null).ToList();

                    if (Paises.Count > 0)
                    {
                        foreach (var item in Paises)
                        {
                            item.DataAlteracao = DateTime.Now;
                            _contexto.SaveChanges();
                        }
                    }
                    #endregion

                    // EF needs the OrderBy before Skip. For example, skip 0 returns the first
                    // Constants.GetRegistro countries, and skip equal to that count returns the
                    // next page.
                    return _contexto.Pais.AsNoTracking()
                        .Where(v => v.DataAlteracao >= DataUltimaSincronizacao)
                        .OrderBy(x => x.Codigo)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(pais =>
                        new PaisDto()
                        {
                            Nome = pais.Nome,
                            IntegracaoId = ((int)pais.Codigo).ToString(),
                            DataAlteracao = pais.DataAlteracao,
                            DataDeCadastro = pais.DataDeCadastro
                        })
                        .ToList();
                }
                catch (Exception e)
                {
                    throw new Exception("Ocorreu um erro ao recuperar os Paises! => " + e.Message);
                }
            }
        }
    }
}
