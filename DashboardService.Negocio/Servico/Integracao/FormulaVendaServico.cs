/*
 * Returns one page of formula rows that belong to a given set of sales, mapped to FormulaVendaDto.
 * Unlike the date-driven services, it applies no change-date filter: rows are picked solely by
 * whether their CodigoVenda appears in listaVenda. The amounts, percentages, units, dates and
 * status are copied field by field, and the codes are converted to strings. Paging uses skip with
 * the Constants.GetRegistro page size over one ordering of all matching rows.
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
    public class FormulaVendaServico : BaseService<FormulaVendaDto>
    {
		/// <summary>
		/// The skip value counts rows across all the sales in listaVenda together, not within each
		/// sale. For example, with a page size of 100, skip 200 returns the third block of 100
		/// matching formulas.
		/// </summary>
		public List<FormulaVendaDto> Get(List<long> listaVenda, int skip)
		{
			using (var cxt = new Contexto())
			{
				try
				{
					// The Contains test selects rows whose sale code appears in listaVenda; an
					// empty list matches nothing and yields an empty result. Reading without
					// tracking suffices because only projected values leave the method.
					return (from formulaVenda in cxt.FormulaVenda.AsNoTracking()
							.Where(x => listaVenda.Contains(x.CodigoVenda)).OrderBy(x => x.CodigoVenda).ThenBy(x => x.CodigoFormulaVenda).Skip(skip).Take(Constants.GetRegistro)
							select new FormulaVendaDto
							{
								// Ordering is by sale code and then formula code, so paging with Skip
								// keeps one order within a sale. Long codes are cast to int before
								// ToString, so a value above int.MaxValue does not keep its digits.
								IntegracaoId = ((int)formulaVenda.CodigoFormulaVenda).ToString(),
								CodigoVenda = ((int)formulaVenda.CodigoVenda).ToString(),
								CodigoMedico = ((int)formulaVenda.CodigoMedico).ToString(),
								CodigoVisitador = ((int)formulaVenda.CodigoVisitador).ToString(),
								CodigoFilialProducao = ((int)formulaVenda.CodigoFilialProducao).ToString(),
								PercentualAcrescimoFormula = formulaVenda.PercentualAcrescimoFormula,
								PercentualComissaoFormula = formulaVenda.PercentualComissaoFormula,
								PercentualDescontoFormula = formulaVenda.PercentualDescontoFormula,
								QuantidadeCalculadaCapsulas = formulaVenda.QuantidadeCalculadaCapsulas,
								QuantidadeCapsulasFormula = formulaVenda.QuantidadeCapsulasFormula,
								QuantidadeFormula = formulaVenda.QuantidadeFormula,
								QuantidadeVezesFormula = formulaVenda.QuantidadeVezesFormula,
								SiglaUnidade = formulaVenda.SiglaUnidade,
								SiglaUnidadeDose = formulaVenda.SiglaUnidadeDose,
								ValorAcrescimoFormula = formulaVenda.ValorAcrescimoFormula,
								ValorBrutoFormula = formulaVenda.ValorBrutoFormula,
								ValorComplementoMinimo = formulaVenda.ValorComplementoMinimo,
								ValorCustoAssociacaoFormula = formulaVenda.ValorCustoAssociacaoFormula,
								ValorCustoExcipienteFormula = formulaVenda.ValorCustoExcipienteFormula,
								ValorCustoFormula = formulaVenda.ValorCustoFormula,
								ValorDescontoFormula = formulaVenda.ValorDescontoFormula,
								ValorEmbalagemFormula = formulaVenda.ValorEmbalagemFormula,
								ValorExcipienteFormula = formulaVenda.ValorExcipienteFormula,
								ValorFormaFormula = formulaVenda.ValorFormaFormula,
								ValorLiquidoFormula = formulaVenda.ValorLiquidoFormula,
								ValorLiquidoVendaFormula = formulaVenda.ValorLiquidoVendaFormula,
								ValorMinimo = formulaVenda.ValorMinimo,
								ValorUnitarioFormula = formulaVenda.ValorUnitarioFormula,
								ValorVendaFormula = formulaVenda.ValorVendaFormula,
								DataEmissao = formulaVenda.DataEmissao,
								DataAlteracao = formulaVenda.DataAlteracao,
								DataDeCadastro = formulaVenda.DataDeCadastro,
								ValidadeFormula = formulaVenda.ValidadeFormula,
								ValorCustoEmbalagemFormula = formulaVenda.ValorCustoEmbalagemFormula,
								StatusFormula = formulaVenda.StatusFormula,
								CodigoFormaFarmaceutica = (int)formulaVenda.CodigoFormaFarmaceutica,
								VolumeBase = formulaVenda.VolumeBase
							}).ToList();
				}
				catch (Exception ex)
				{
					// Any failure is rethrown as a plain Exception carrying only the inner
					// message.
					throw new Exception($"Ocorreu um erro ao recuperar as formulas! => { ex.Message }");
				}
			}
		}
	}
}
