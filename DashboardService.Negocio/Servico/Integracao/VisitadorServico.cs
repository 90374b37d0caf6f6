/*
 * Reads Visitador rows for synchronization, one page at a time, and maps them to VisitadorDto.
 * First it stamps every row whose DataAlteracao is still null with the current time and saves it,
 * because the date filter cannot match a null. On a first sync, every stamped row qualifies.
 * Otherwise only rows changed at or after the given date are returned, ordered by CodigoVisitador
 * and paged with skip and Constants.GetRegistro.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DashboardService.Dominio.Contexto;
using DashboardService.Dominio.Entidade;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class VisitadorServico : BaseService<VisitadorDto>
    {
        public List<VisitadorDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {

            using (var ds = new Contexto())
            {
                try
                {
                    // DateTime.MinValue makes the >= filter accept any row that has a date.
                    DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;
                    List<Visitador> Visitadores = ds.Visitador.Where(x => x.DataAlteracao == null).ToList();

                    if (Visitadores.Count > 0)
                    {
                        foreach (Visitador visitador in Visitadores)
                        {
                            visitador.DataAlteracao = DateTime.Now;
                            // Saves after each stamped row, so the stamps are stored before the
                            // paged query below reads them back.
                            ds.SaveChanges();
                        }
                    }

                    // The >= comparison is inclusive, so a row stamped exactly at
                    // DataUltimaSincronizacao is returned again. The fixed ordering lets the
                    // caller walk pages with skip values of 0, GetRegistro, twice GetRegistro, and
                    // so on.
                    return ds.Visitador.AsNoTracking().Where(v => v.DataAlteracao >= DataUltimaSincronizacao).OrderBy(x => x.CodigoVisitador)
                            .Skip(skip).Take(Constants.GetRegistro).Select(visitador => new VisitadorDto
                            {
                                IntegracaoId = ((int)visitador.CodigoVisitador).ToString(),
                                CodigoBairro = ((int)visitador.CodigoBairro).ToString(),
                                CodigoCidade = ((int)visitador.CodigoCidade).ToString(),
                                NomeVisitador = visitador.NomeVisitador,
                                CepVisitador = visitador.CepVisitador,
                                EnderecoVisitador = visitador.EnderecoVisitador,
                                NumeroEndereco = visitador.NumeroEndereco,
                                ComplementoVisitador = visitador.ComplementoVisitador,
                                DataAlteracao = visitador.DataAlteracao,
                                DataDeCadastro = visitador.DataDeCadastro
                            }).ToList();
                }
                catch (Exception ex)
                {
                    // Only the caught exception's message is kept, behind a fixed prefix.
                    throw new Exception("Ocorreu um erro ao recuperar os Visitadores! => " + ex.Message);
                }
            }
        }
    }
}
