/*
 * Returns one page of product group rows changed since a cutoff date, mapped to GrupoProdutoDto.
 * Rows without DataAlteracao are first stamped with the current time and saved so they can pass
 * the filter. A first or stock sync resets the cutoff to DateTime.MinValue, and pages follow
 * CodigoGrupo order.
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
    public class GrupoProdutoServico : BaseService<GrupoProdutoDto>
    {
		public List<GrupoProdutoDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
		{
			using (var cxt = new Contexto())
			{
				try
				{
					// Either flag set means every dated group qualifies, whatever date was passed.
					DataUltimaSincronizacao = (primeiraSync || estoqueSync) ? DateTime.MinValue : DataUltimaSincronizacao;

					var listaIncorreta = cxt.GrupoProduto.Where(x => !x.DataAlteracao.HasValue).ToList();

					if (listaIncorreta.Count > 0)
					{
						foreach (var item in listaIncorreta)
						{
							item.DataAlteracao = DateTime.Now;
							cxt.SaveChanges();
						}
					}

					// Ordering by CodigoGrupo keeps page boundaries fixed from one skip value to
					// the next.
					return (from grupo in cxt.GrupoProduto.Where(x => x.DataAlteracao >= DataUltimaSincronizacao).OrderBy(x => x.CodigoGrupo).Skip(skip).Take(Constants.GetRegistro)
							select new GrupoProdutoDto
							{
								IntegracaoId = ((int)grupo.CodigoGrupo).ToString(),
								Descricao = grupo.Descricao,
								DataAlteracao = grupo.DataAlteracao,
								DataDeCadastro = grupo.DataDeCadastro,

							}).ToList();
				}
				catch (Exception ex)
				{
					// Only the inner message is kept in the rethrown Exception.
					throw new Exception($"Ocorreu um erro ao recuperar os Grupos de Produto! => { ex.Message }");
				}
			}
		}
	}
}
