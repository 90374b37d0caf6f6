/*
 * Returns one page of branch rows changed since a cutoff date, mapped to FilialDto with codes
 * turned into strings. Before reading, any row with no DataAlteracao is stamped with the current
 * time and saved, so it can pass the date filter. A first sync or a stock sync drops the cutoff to
 * DateTime.MinValue so every dated row qualifies. Pages are cut by Codigo order with skip and the
 * Constants.GetRegistro size.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Negocio.Dtos.BeldaRia;
using DashboardService.Dominio.Entidade;
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardService.Infra;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class FilialServico : BaseService<FilialDto>
    {
		public List<FilialDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
		{
			using (var cxt = new Contexto())
			{
				try
				{
					// With primeiraSync false and estoqueSync true, the cutoff becomes
					// DateTime.MinValue and the incoming date is ignored.
					DataUltimaSincronizacao = (primeiraSync || estoqueSync) ? DateTime.MinValue : DataUltimaSincronizacao;

					// A null DataAlteracao never satisfies the >= filter below, so these rows
					// would be left out of every page unless stamped first.
					var listaIncorreta = cxt.Filial.Where(x => !x.DataAlteracao.HasValue).ToList();

					if (listaIncorreta.Count > 0)
					{
						foreach (var item in listaIncorreta)
						{
							item.DataAlteracao = DateTime.Now;
							// The context tracks every stamped row, so by the time the page query
							// runs all of them are written.
							cxt.SaveChanges();
						}
					}

					return (from filial in cxt.Filial.AsNoTracking()
							.Where(v => v.DataAlteracao >= DataUltimaSincronizacao)
							.OrderBy(x => x.Codigo).Skip(skip).Take(Constants.GetRegistro)
							select new FilialDto
							{
								// A city code of 0 is sent as an empty string rather than "0".
								IntegracaoId = ((int)filial.Codigo).ToString(),
								CodigoCidade = ((int)filial.CodigoCidade).ToString() == "0" ? string.Empty : ((int)filial.CodigoCidade).ToString(),
								CnpjEmpresa = filial.CnpjEmpresa,
								CepEmpresa = filial.CepEmpresa,
								EnderecoEmpresa = filial.EnderecoEmpresa,
								FantasiaEmpresa = filial.FantasiaEmpresa,
								NomeFilial = filial.NomeFilial,
							}).ToList();
				}
				catch (Exception ex)
				{
					// Any failure, including one while stamping rows, becomes a plain Exception
					// holding only the inner message, not the inner exception itself.
					throw new Exception($"Ocorreu um erro ao recuperar as filiais! => { ex.Message }");
				}
			}
		}
	}
}
