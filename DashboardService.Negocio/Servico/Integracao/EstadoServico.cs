/*
 * Returns one page of states changed since the last sync, mapped to EstadoDto. Any state without a
 * change date is first stamped with the current time and saved, so it matches this date filter and
 * later ones.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class EstadoServico : BaseService<EstadoDto>
    {
        public List<EstadoDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {
            using (var db = new Contexto())
            {
                try
                {
                    // A first sync sets the cutoff to DateTime.MinValue, so every dated state is
                    // returned. Otherwise only states changed at or after the given time are
                    // returned.
                    DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    var semData = db.Estado.Where(x => !x.DataAlteracao.HasValue).ToList();

                    if (semData.Count > 0)
                    {
                        foreach (var item in semData)
                        {
                            item.DataAlteracao = DateTime.Now;
                            // Each stamped state is saved on its own before the next one is
                            // handled.
                            db.SaveChanges();
                        }
                    }

                    // Pages follow the order of the state abbreviation. Unlike customers and
                    // invoices, states carry no numeric code, and their registration date is
                    // passed through unchanged.
                    return db.Estado.AsNoTracking().Where(v => v.DataAlteracao >= DataUltimaSincronizacao)
                                                   .OrderBy(x => x.SiglaEstado).Skip(skip).Take(Constants.GetRegistro)
                                           .Select(estado => new EstadoDto
                                           {
                                               NomeEstado = estado.NomeEstado,
                                               SiglaEstado = estado.SiglaEstado,
                                               DataAlteracao = estado.DataAlteracao,
                                               DataDeCadastro = estado.DataDeCadastro
                                           }).ToList();
                }
                catch (Exception e)
                {
                    // Any failure is rethrown as a plain Exception made of this prefix and the
                    // original message.
                    throw new Exception("Ocorreu um erro ao recuperar os Estados! => " + e.Message);
                }
            }
        }
    }
}
