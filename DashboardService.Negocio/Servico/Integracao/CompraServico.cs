/*
 * Returns one page of inbound invoices changed since the last sync, mapped to CompraDto. Before it
 * queries, it fills in any missing change date or Id, so every row can be filtered by date and
 * ordered by Id. A first sync or a stock sync ignores the cutoff and pages through all invoices.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class CompraServico : BaseService<CompraDto>
    {
        public List<CompraDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
        {
            using (var ds = new Contexto())
            {
                try
                {
                    // Either flag drops the cutoff to DateTime.MinValue, which selects every dated
                    // invoice.
                    DataUltimaSincronizacao = (primeiraSync || estoqueSync) ? DateTime.MinValue : DataUltimaSincronizacao;

                    // Max over the nullable Id gives null when no invoice has an Id, so numbering
                    // starts at 0 and the first Id assigned is 1.
                    var maxId = ds.NotaFiscalEntrada.Max(f => f.Id) ?? 0;

                    // Invoices missing either a change date or an Id are selected; each is stamped,
                    // and one without an Id gets the next number after the highest.
                    var semData = ds.NotaFiscalEntrada.Where(x => !x.DataAlteracao.HasValue || !x.Id.HasValue).ToList();

                    if (semData.Count > 0)
                    {
                        foreach (var item in semData)
                        {
                            item.DataAlteracao = DateTime.Now;
                            // Existing Ids are kept. For example, if the highest Id is 40 and two
                            // invoices have none, they get 41 and 42 in the order they were
                            // loaded.
                            item.Id = item.Id ?? ++maxId;
                            ds.SaveChanges();
                        }
                    }

                    // Because the Ids were filled in above, ordering by Id gives Skip and Take a
                    // fixed order across calls.
                    return ds.NotaFiscalEntrada.AsNoTracking().Where(x => x.DataAlteracao >= DataUltimaSincronizacao)
                                                            .OrderBy(x => x.Id).Skip(skip).Take(Constants.GetRegistro)
                            .Select(x => new CompraDto()
                            {
                                IntegracaoId = x.Id.ToString(),
                                Serie = x.Serie,
                                Numero = x.Numero,
                                CodigoFornecedor = x.CodigoFornecedor,
                                CodigoFilial = ((int)x.CodigoFilial).ToString(),
                                ValorNota = x.ValorNota,
                                DataEmissao = x.DataEmissao,
                                DataAlteracao = x.DataAlteracao.Value,
                                DataDeCadastro = x.DataCadastro.Value
                            }).ToList();
                }
                catch (Exception e)
                {
                    // Any failure is rethrown as a plain Exception that carries only the original
                    // message after this prefix.
                    throw new Exception("Ocorreu um erro ao recuperar as Compras! => " + e.Message);
                }
            }
        }
    }
}
