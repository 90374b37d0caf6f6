using DashboardService.Dominio.Contexto;
using DashboardService.Negocio.Dtos.BeldaRia;
using DashboardService.Dominio.Entidade;
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardService.Infra;

namespace DashboardService.Negocio.Servico.Integracao
{
    /// <summary>
    /// Returns one page of sale formulas belonging to the given sales, with no date filter and no
    /// stamping step.
    /// </summary>
    public class FormulaVendaServico : BaseService<FormulaVendaDto>
    {
		public List<FormulaVendaDto> Get(List<long> listaVenda, int skip)
		{
			using (var cxt = new Contexto())
			{
				try
				{
					// listaVenda.Contains is translated by Entity Framework into an IN list over
					// CodigoVenda, so the number of sale codes passed in sets the size of that
					// list. An empty list matches no formula and returns an empty page.
					return (from fomulaVenda in cxt.FormulaVenda.AsNoTracking()
							.Where(x => listaVenda.Contains(x.CodigoVenda)).OrderBy(x => x.CodigoVenda).ThenBy(x => x.CodigoFormulaVenda).Skip(skip).Take(Constants.GetRegistro)
							select new FormulaVendaDto
							{
								// Ordering is by sale code and then formula code, so paging with Skip
								// keeps one order within a sale. Long codes are cast to int before
								// ToString, so a value above int.MaxValue does not keep its digits.
								IntegracaoId = ((int)fomulaVenda.CodigoFormulaVenda).ToString(),
								CodigoVenda = ((int)fomulaVenda.CodigoVenda).ToString(),
								CodigoMedico = ((int)fomulaVenda.CodigoMedico).ToString(),
								CodigoVisitador = ((int)fomulaVenda.CodigoVisitador).ToString(),
								CodigoFilialProducao = ((int)fomulaVenda.CodigoFilialProducao).ToString(),
								PercentualAcrescimoFormula = fomulaVenda.PercentualAcrescimoFormula,
								PercentualComissaoFormula = fomulaVenda.PercentualComissaoFormula,
								PercentualDescontoFormula = fomulaVenda.PercentualDescontoFormula,
								QuantidadeCalculadaCapsulas = fomulaVenda.QuantidadeCalculadaCapsulas,
								QuantidadeCapsulasFormula = fomulaVenda.QuantidadeCapsulasFormula,
								QuantidadeFormula = fomulaVenda.QuantidadeFormula,
								QuantidadeVezesFormula = fomulaVenda.QuantidadeVezesFormula,
								SiglaUnidade = fomulaVenda.SiglaUnidade,
								SiglaUnidadeDose = fomulaVenda.SiglaUnidadeDose,
								ValorAcrescimoFormula = fomulaVenda.ValorAcrescimoFormula,
								ValorBrutoFormula = fomulaVenda.ValorBrutoFormula,
								ValorComplementoMinimo = fomulaVenda.ValorComplementoMinimo,
								ValorCustoAssociacaoFormula = fomulaVenda.ValorCustoAssociacaoFormula,
								ValorCustoExcipienteFormula = fomulaVenda.ValorCustoExcipienteFormula,
								ValorCustoFormula = fomulaVenda.ValorCustoFormula,
								ValorDescontoFormula = fomulaVenda.ValorDescontoFormula,
								ValorEmbalagemFormula = fomulaVenda.ValorEmbalagemFormula,
								ValorExcipienteFormula = fomulaVenda.ValorExcipienteFormula,
								ValorFormaFormula = fomulaVenda.ValorFormaFormula,
								ValorLiquidoFormula = fomulaVenda.ValorLiquidoFormula,
								ValorLiquidoVendaFormula = fomulaVenda.ValorLiquidoVendaFormula,
								ValorMinimo = fomulaVenda.ValorMinimo,
								ValorUnitarioFormula = fomulaVenda.ValorUnitarioFormula,
								ValorVendaFormula = fomulaVenda.ValorVendaFormula,
								DataEmissao = fomulaVenda.DataEmissao,
								DataAlteracao = fomulaVenda.DataAlteracao,
								DataDeCadastro = fomulaVenda.DataDeCadastro,
								ValidadeFormula = fomulaVenda.ValidadeFormula,
								ValorCustoEmbalagemFormula = fomulaVenda.ValorCustoEmbalagemFormula,
								StatusFormula = fomulaVenda.StatusFormula,
								CodigoFormaFarmaceutica = (int)fomulaVenda.CodigoFormaFarmaceutica,
								VolumeBase = fomulaVenda.VolumeBase
							}).ToList();
				}
				catch (Exception ex)
				{
					throw new Exception($"Ocorreu um erro ao recuperar as formulas! => { ex.Message }");
				}
			}
		}
	}
}
