/*
 * One sale item, tied to its sale through CodigoVenda and to a product through CodigoGrupo and
 * CodigoProduto, all strings. The addition, discount, liquid and sale percentages and values are
 * non-nullable decimals. Cost and the discount-reversal pair (PercentualDescontoEstornoItem,
 * ValorDescontoEstornoItem) are nullable.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class ItemVendaDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoGrupo { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoMedico { get; set; }
        public string CodigoVisitador { get; set; }
        public decimal PercentualAcrescimoItemVenda { get; set; }
        public decimal PercentualComissaoItem { get; set; }
        public decimal? PercentualDescontoEstornoItem { get; set; }
        public decimal PercentualDescontoItemVenda { get; set; }
        /// <summary>
        /// A long, so it cannot hold fractions, unlike the decimal? quantities of ItemCompraDto and
        /// ItemFormulaVendaDto.
        /// </summary>
        public long QuantidadeItemVenda { get; set; }
        public decimal ValorAcrescimoItemVenda { get; set; }
        public decimal? ValorCustoItemVenda { get; set; }
        public decimal? ValorDescontoEstornoItem { get; set; }
        public decimal ValorDescontoItemVenda { get; set; }
        public decimal ValorLiquidoItemVenda { get; set; }
        public decimal ValorVendaItemVenda { get; set; }
        public string CodigoVenda { get; set; }
        public string UnidadeMedidaId { get; set; }        
    }
}
