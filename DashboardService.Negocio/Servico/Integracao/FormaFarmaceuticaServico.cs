/*
 * Returns one page of pharmaceutical form rows changed since a cutoff date, mapped to
 * FormaFarmaceuticaDto with their change and creation dates. Rows lacking DataAlteracao are first
 * stamped with the current time and saved so the date filter can match them. Only a first sync
 * resets the cutoff to DateTime.MinValue. Paging follows Codigo order, with skip rows passed over
 * and at most Constants.GetRegistro returned.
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
    public class FormaFarmaceuticaServico : BaseService<FormaFarmaceuticaDto>
    {
		public List<FormaFarmaceuticaDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
		{
			using (var cxt = new Contexto())
			{
				try
				{
					// When primeiraSync is true, every row with a date qualifies; otherwise only
					// rows changed at or after the given date do.
					DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;

					// Rows with no DataAlteracao would fail the >= comparison, so they get the
					// current time here.
					var listaIncorreta = cxt.FormaFarmaceutica.Where(x => !x.DataAlteracao.HasValue).ToList();

					if (listaIncorreta.Count > 0)
					{
						foreach (var item in listaIncorreta)
						{
							item.DataAlteracao = DateTime.Now;
							// Saving runs once per stamped row, so all of them are persisted
							// before the page is read.
							cxt.SaveChanges();
						}
					}

					// Ordering by Codigo gives each skip value a fixed place in the list, so
					// successive calls do not overlap.
					return (from forma in cxt.FormaFarmaceutica.Where(x => x.DataAlteracao >= DataUltimaSincronizacao).OrderBy(x => x.Codigo).Skip(skip).Take(Constants.GetRegistro)
							select new FormaFarmaceuticaDto
							{
								IntegracaoId = ((int)forma.Codigo).ToString(),
								Descricao = forma.Descricao,
								CodigoGrupoVeiculo = forma.CodigoGrupoVeiculo,
								CodigoProdutoVeiculo = forma.CodigoProdutoVeiculo,
								CustoAdicionalForma = forma.CustoAdicionalForma,
								TipoForma = forma.TipoForma,
								UsoForma = forma.UsoForma,
								ValorMinimoForma = forma.ValorMinimoForma,
								DataAlteracao = forma.DataAlteracao,
								DataDeCadastro = forma.DataDeCadastro,
							}).ToList();
				}
				catch (Exception ex)
				{
					// Failures are rethrown as a plain Exception carrying only the inner message.
					throw new Exception($"Ocorreu um erro ao recuperar as Formas Farmacêuticas! => { ex.Message }");
				}
			}
		}
	}
}
