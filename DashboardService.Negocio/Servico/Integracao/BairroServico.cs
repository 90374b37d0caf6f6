/*
 * Returns one page of districts changed since the last sync, as DTOs for the location package.
 * Districts with no change date are first stamped with the current time, so they count as changed
 * and are picked up.
 */
#region References

using DashboardService.Dominio.Contexto;
using DashboardService.Dominio.Entidade;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#endregion References

namespace DashboardService.Negocio.Servico.Integracao
{
    #region Public Classes

    public class BairroServico : BaseService<BairroDto>
    {
        #region Public Methods

        public List<BairroDto> Get(
            DateTime DataUltimaSincronizacao,
            int skip,
            bool primeiraSync)
        {
            using (var contexto = new Contexto())
            {
                try
                {
                    // On a first sync the cutoff drops to DateTime.MinValue, so every stamped
                    // district matches.
                    DataUltimaSincronizacao = primeiraSync
                        ? DateTime.MinValue
                        : DataUltimaSincronizacao;

                    var bairrosNaoSincronizados = contexto.Bairro.Where(x => !x.DataAlteracao.HasValue).ToList();

                    if (bairrosNaoSincronizados.Count > 0)
                    {
                        foreach (var bairro in bairrosNaoSincronizados)
                        {
                            bairro.DataAlteracao = DateTime.Now;
                            // SaveChanges runs once per district, and all stamps are stored before
                            // the page query below.
                            contexto.SaveChanges();
                        }
                    }

                    // Ordering by Codigo keeps skip/take pages stable; rows still without a date
                    // would fail the >= filter, which is why they are stamped first.
                    return contexto.Bairro
                        .Where(x => x.DataAlteracao >= DataUltimaSincronizacao)
                        .OrderBy(x => x.Codigo)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(bairro => new BairroDto
                        {
                            NomeBairro = bairro.NomeBairro,
                            IntegracaoId = ((int)bairro.Codigo).ToString(),
                            DataAlteracao = bairro.DataAlteracao,
                            DataDeCadastro = bairro.DataDeCadastro
                        })
                        .ToList();
                }
                catch (Exception e)
                {
                    // Only the message of the inner error is kept in the new exception.
                    throw new Exception("Ocorreu um erro ao recuperar os Bairros! => " + e.Message);
                }
            }
        }

        #endregion Public Methods
    }

    #endregion Public Classes
}
