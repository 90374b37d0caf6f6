/*
 * Data holder for one product line of a sale, tied to the sale by CodigoVenda and to the product
 * by CodigoGrupo with CodigoProduto, and carrying doctor and visitor codes. Amounts default to 0,
 * except the cost and the reversal discount fields, which may be NULL.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class ItemVenda
    {
        public long CodigoItemVenda { get; set; }
        public long CodigoVenda { get; set; }
        public long CodigoGrupo { get; set; }
        public long CodigoProduto { get; set; }
        public long CodigoMedico { get; set; }
        public long CodigoVisitador { get; set; }
        public decimal PercentualAcrescimoItemVenda { get; set; }
        public decimal PercentualComissaoItem { get; set; }
        public decimal? PercentualDescontoEstornoItem { get; set; }
        public decimal PercentualDescontoItemVenda { get; set; }
        /// <summary>
        /// QuantidadeItemVenda is a whole long count, unlike the decimal quantities of formula and
        /// invoice items.
        /// </summary>
        public long QuantidadeItemVenda { get; set; }
        public decimal ValorAcrescimoItemVenda { get; set; }
        public decimal? ValorCustoItemVenda { get; set; }
        public decimal? ValorDescontoEstornoItem { get; set; }
        public decimal ValorDescontoItemVenda { get; set; }
        public decimal ValorLiquidoItemVenda { get; set; }
        public decimal ValorVendaItemVenda { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public string UnidadeMedidaId { get; set; }
    }
}
