/*
 * Returns one page of Medico rows changed since the last synchronization, as MedicoDto objects
 * with codes written as text. Before reading, it stamps the current time on each Medico row whose
 * DataAlteracao is null and saves the change, so this read also writes to the database. A first
 * synchronization widens the window to DateTime.MinValue, so every row is returned, page by page
 * through skip and Constants.GetRegistro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardService.Dominio;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using DashboardService.Dominio.Entidade;
using DashboardService.Dominio.Contexto;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class MedicoServico : BaseService<MedicoDto>
    {
        public List<MedicoDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {
            
            using (var _context = new Contexto())
            {
                try
                {
                    // With primeiraSync true, the passed date is ignored. With false and a last
                    // sync at 10:00, only rows dated at or after 10:00 come back, including rows
                    // changed exactly at 10:00.
                    DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    // These rows are loaded tracked, unlike the query below, because they are
                    // modified; SaveChanges runs once per row inside the loop.
                    List<Medico> registroSemDataAlteracao = _context.Medico.Where(x => x.DataAlteracao == null).ToList();
                    if (registroSemDataAlteracao.Count() > 0)
                    {
                        foreach (var item in registroSemDataAlteracao)
                        {
                            item.DataAlteracao = DateTime.Now;
                            _context.SaveChanges();
                        }
                    }

                    // Stamping must come first: a null DataAlteracao would fail the >= test, and
                    // the row would never be synced.
                    return _context.Medico
                                .AsNoTracking()
                                .Where(m => m.DataAlteracao >= DataUltimaSincronizacao)
                                .OrderBy(x => x.CodigoMedico)
                                .Skip(skip)
                                .Take(Constants.GetRegistro)
                                .Select(medico => new MedicoDto
                                {
                                    IntegracaoId = ((int)medico.CodigoMedico).ToString(),
                                    CodigoBairro = ((int)medico.CodigoBairro).ToString(),
                                    CodigoCidade = ((int)medico.CodigoCidade).ToString(),
                                    CodigoVisitador = ((int)medico.CodigoVisitador).ToString(),
                                    NomeMedico = medico.NomeMedico,
                                    Sexo = medico.Sexo,
                                    CelularMedico = medico.CelularMedico,
                                    TelefoneMedico = medico.TelefoneMedico,
                                    EmailMedico = medico.EmailMedico,
                                    DataAlteracao = medico.DataAlteracao,
                                    DataDeCadastro = medico.DataDeCadastro
                                }).ToList();
                }
                catch (Exception ex)
                {
                    // Errors are rethrown as a generic Exception with only the original message
                    // appended.
                    throw new Exception($"Ocorreu um erro ao recuperar os Medicos! => {ex.Message}");
                }
            }
        }
    }
}
