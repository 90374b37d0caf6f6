/*
 * Data holder for one formula within a sale, linked by long codes to the sale, doctor, visitor,
 * producing branch and pharmaceutical form. EF fills it, and nothing here computes or checks a
 * value. Percentages and values that are non-nullable decimals read 0 when unset, while the cost
 * and capsule fields are nullable and may carry NULL from the database.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class FormulaVenda
    {
        public long CodigoFormulaVenda { get; set; }
        public long CodigoVenda { get; set; }
        public long CodigoMedico { get; set; }
        public long CodigoVisitador { get; set; }
        public long CodigoFilialProducao { get; set; }
        public decimal PercentualAcrescimoFormula { get; set; }
        public decimal PercentualComissaoFormula { get; set; }
        public decimal PercentualDescontoFormula { get; set; }
        /// <summary>
        /// Capsule and formula quantities are nullable ints, unlike QuantidadeVezesFormula, which
        /// is a plain int and reads 0 when unset.
        /// </summary>
        public int? QuantidadeCalculadaCapsulas { get; set; }
        public int? QuantidadeCapsulasFormula { get; set; }
        public int? QuantidadeFormula { get; set; }
        public string SiglaUnidade { get; set; }
        public string SiglaUnidadeDose { get; set; }
        public decimal ValorAcrescimoFormula { get; set; }
        public decimal? ValorBrutoFormula { get; set; }
        public decimal? ValorComplementoMinimo { get; set; }
        public decimal? ValorCustoAssociacaoFormula { get; set; }
        public decimal? ValorCustoExcipienteFormula { get; set; }
        public decimal? ValorCustoFormula { get; set; }
        public decimal ValorDescontoFormula { get; set; }
        public decimal? ValorEmbalagemFormula { get; set; }
        public decimal? ValorCustoEmbalagemFormula { get; set; }
        public decimal? ValorExcipienteFormula { get; set; }
        public decimal? ValorFormaFormula { get; set; }
        public decimal ValorLiquidoFormula { get; set; }
        public decimal ValorLiquidoVendaFormula { get; set; }
        public decimal? ValorMinimo { get; set; }
        public decimal? ValorUnitarioFormula { get; set; }
        public decimal ValorVendaFormula { get; set; }
        /// <summary>
        /// DataEmissao is nullable here, while DataDeCadastro is required; a NULL registration date
        /// would fail materialization.
        /// </summary>
        public DateTime? DataEmissao { get; set; }
        public int? ValidadeFormula { get; set; }
        public int QuantidadeVezesFormula { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public int StatusFormula { get; set; }
        public long CodigoFormaFarmaceutica { get; set; }
        public decimal? VolumeBase { get; set; }
    }
}
