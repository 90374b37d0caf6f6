/*
 * One sale header, keyed by IntegracaoId and linked by string codes to cliente, filial, convenio,
 * vendedor and visitador. StatusOrcamentoVenda, OrcamentoVenda, StatusVenda and the addition,
 * discount, liquid and total amounts are non-nullable and read zero when unset. Gross value,
 * delivery fee, entry value and the discount-reversal pair are nullable.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class VendaDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoConvenio { get; set; }
        public decimal PercentualAcrescimoVenda { get; set; }
        public decimal? PercentualDescontoEstornoVenda { get; set; }
        public decimal PercentualDescontoVenda { get; set; }
        public int StatusOrcamentoVenda { get; set; }
        public int OrcamentoVenda { get; set; }
        public int StatusVenda { get; set; }
        public decimal? ValorTaxaEntregaVenda { get; set; }
        public decimal? ValorBrutoVenda { get; set; }
        public decimal? ValorDescontoEstornoVenda { get; set; }
        public decimal? ValorEntradaVenda { get; set; }
        public decimal ValorAcrescimoVenda { get; set; }
        public decimal ValorDescontoVenda { get; set; }
        public decimal ValorLiquidoVenda { get; set; }
        public decimal ValorTotalVenda { get; set; }
        public DateTime DataEmissaoVenda { get; set; }
        /// <summary>
        /// The emission time is kept apart from DataEmissaoVenda as a string, so its format is
        /// whatever the producer writes; ItemCompraDto uses a DateTime for its time instead.
        /// </summary>
        public string HoraEmissaoVenda { get; set; }
        public string CodigoCliente { get; set; }
        public string CodigoFilial { get; set; }
        public string CodigoVendedor { get; set; }
        public string CodigoVisitador { get; set; }
    }
}
