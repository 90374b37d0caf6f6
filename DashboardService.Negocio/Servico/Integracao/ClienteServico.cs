/*
 * Returns one page of customers changed since the last sync, mapped to ClienteDto. Before it
 * queries, it gives every customer that has no change date the current time, so those rows fall
 * inside this sync's date filter and later ones. The caller pages through the results by raising
 * skip by Constants.GetRegistro on each call. The order by customer code keeps the pages stable
 * from one call to the next.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class ClienteServico : BaseService<ClienteDto>
    {
        public List<ClienteDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {
            // The context is disposed when the block ends, so ToList runs the query and fills the
            // result before that happens.
            using (var ds = new Contexto())
            {
                try
                {
                    // On a first sync the cutoff becomes DateTime.MinValue, so every dated
                    // customer matches. Otherwise only customers changed at or after the given
                    // time match.
                    DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    // These entities are loaded with tracking, so the change dates set below are
                    // written to the database by SaveChanges.
                    var semData = ds.Cliente.Where(x => !x.DataAlteracao.HasValue).ToList();

                    if (semData.Count > 0)
                    {
                        foreach (var item in semData)
                        {
                            item.DataAlteracao = DateTime.Now;
                            // SaveChanges is called once for each stamped customer, so every row
                            // is persisted before the next one is stamped.
                            ds.SaveChanges();
                        }
                    }

                    // Skip and Take act on the list ordered by code. With skip equal to twice
                    // GetRegistro, the call returns the third page. A missing registration date is
                    // sent as the current time, and a missing state abbreviation is sent as an
                    // empty string.
                    return ds.Cliente.AsNoTracking().Where(c => c.DataAlteracao >= DataUltimaSincronizacao)
                                                    .OrderBy(x => x.Codigo).Skip(skip).Take(Constants.GetRegistro)
                                            .Select(cliente => new ClienteDto
                                            {
                                                IntegracaoId = ((int)cliente.Codigo).ToString(),
                                                CodigoBairro = ((int)cliente.CodigoBairro).ToString(),
                                                CodigoCidade = ((int)cliente.CodigoCidade).ToString(),
                                                NomeCliente = cliente.NomeCliente,
                                                Sexo = cliente.Sexo,
                                                CelularCliente = cliente.CelularCliente,
                                                TelefoneCliente = cliente.TelefoneCliente,
                                                CepCliente = cliente.CepCliente,
                                                EnderecoCliente = cliente.EnderecoCliente,
                                                NumeroEnderecoCliente = cliente.NumeroEnderecoCliente,
                                                EmailCliente = cliente.EmailCliente,
                                                ObsgeralCliente = cliente.ObsgeralCliente,
                                                DataDeCadastro = cliente.DataDeCadastro.HasValue ? cliente.DataDeCadastro.Value : DateTime.Now,
                                                DataNascimentoCliente = cliente.DataNascimentoCliente,
                                                DataAlteracao = cliente.DataAlteracao,
                                                CodigoTipoDocumento = cliente.CodigoTipoDocumento,
                                                CodigoEstado = cliente.SiglaEstado ?? ""
                                            }
                                            ).ToList();
                }
                catch (Exception e)
                {
                    // Any failure is rethrown as a plain Exception whose text is this prefix
                    // followed by the original message.
                    throw new Exception("Ocorreu um erro ao recuperar os Clientes! => " + e.Message);
                }
            }
        }
    }
}
