/*
 * Returns one page of cities changed since the last sync, with their IBGE code, for the location
 * package. Cities that lack a change date are first given the current time and saved, so they fall
 * inside the current window.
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

    public class CidadeServico : BaseService<CidadeDto>
    {
        #region Public Methods

        public List<CidadeDto> Get(System.DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {
            using (var contexto = new Contexto())
            {
                try
                {
                    // A first sync compares against DateTime.MinValue, so every dated city passes
                    // the filter.
                    DataUltimaSincronizacao = primeiraSync ? System.DateTime.MinValue : DataUltimaSincronizacao;

                    // Stamping happens on every call, so cities added between page requests are
                    // stamped too.
                    var cidadeNaoSincronizada = contexto.Cidade.Where(x => !x.DataAlteracao.HasValue).ToList();

                    if (cidadeNaoSincronizada.Count > 0)
                    {
                        foreach (var cidade in cidadeNaoSincronizada)
                        {
                            cidade.DataAlteracao = System.DateTime.Now;
                            contexto.SaveChanges();
                        }
                    }

                    // AsNoTracking reads the page without attaching entities to the context;
                    // ordering by Codigo keeps the skip/take pages in a fixed sequence, so skip 0
                    // takes the first GetRegistro cities by Codigo.
                    return contexto.Cidade.AsNoTracking()
                        .Where(c => c.DataAlteracao >= DataUltimaSincronizacao)
                        .OrderBy(x => x.Codigo)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(cidade => new CidadeDto
                        {
                            NomeCidade = cidade.NomeCidade,
                            IntegracaoId = ((int)cidade.Codigo).ToString(),
                            CodigoIbge = cidade.CodigoIbge,
                            DataDeCadastro = cidade.DataDeCadastro,
                            DataAlteracao = cidade.DataAlteracao
                        })
                        .ToList();
                }
                catch (System.Exception e)
                {
                    // The new exception carries only the original message.
                    throw new Exception("Ocorreu um erro ao recuperar as Cidades! => " + e.Message);
                }
            }
        }

        #endregion Public Methods
    }

    #endregion Public Classes
}
