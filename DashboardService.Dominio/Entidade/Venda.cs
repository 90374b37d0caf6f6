/*
 * Data holder for a sale header, linked by long codes to client, agreement, branch, seller and
 * visitor, with StatusVenda, StatusOrcamentoVenda and OrcamentoVenda as ints. Non-nullable amounts
 * default to 0 when unset, while delivery fee, gross value, reversal discount and down payment may
 * be NULL.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Venda
    {
        public long CodigoVenda { get; set; }
        public long CodigoCliente { get; set; }
        public long CodigoConvenio { get; set; }
        public long CodigoFilial { get; set; }
        public long CodigoVendedor { get; set; }
        public long CodigoVisitador { get; set; }
        public decimal PercentualAcrescimoVenda { get; set; }
        public decimal? PercentualDescontoEstornoVenda { get; set; }
        public decimal PercentualDescontoVenda { get; set; }
        public int StatusOrcamentoVenda { get; set; }
        public int OrcamentoVenda { get; set; }
        public int StatusVenda { get; set; }
        public decimal? ValorTaxaEntregaVenda { get; set; }
        public decimal ValorAcrescimoVenda { get; set; }
        public decimal? ValorBrutoVenda { get; set; }
        public decimal? ValorDescontoEstornoVenda { get; set; }
        public decimal ValorDescontoVenda { get; set; }
        public decimal? ValorEntradaVenda { get; set; }
        public decimal ValorLiquidoVenda { get; set; }
        public decimal ValorTotalVenda { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataEmissaoVenda { get; set; }
        /// <summary>
        /// The emission time is kept as a string apart from the DateTime DataEmissaoVenda, so
        /// reading a time of day means parsing this text.
        /// </summary>
        public string HoraEmissaoVenda { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
