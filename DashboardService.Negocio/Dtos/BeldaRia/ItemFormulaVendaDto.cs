/*
 * One item of a formula, identified only by the strings CodigoFormulaVenda, CodigoVenda and
 * SequenciaItemFormulaVenda, since it has no IntegracaoId. Every numeric field is nullable except
 * QuantidadeCalculada, which is zero when unset.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class ItemFormulaVendaDto : AbstractIntegracaoDto
    {
        public string CodigoFormulaVenda { get; set; }
        public string CodigoVenda { get; set; }
        public string SequenciaItemFormulaVenda { get; set; }
        public string CodigoGrupo { get; set; }
        public string CodigoProduto { get; set; }
        public decimal? ValorUnitario { get; set; }
        public decimal? ValorTotal { get; set; }
        public decimal? Quantidade { get; set; }
        public string UnidadeMedidaId { get; set; }
        public decimal? Calculo { get; set; }
        public decimal QuantidadeCalculada { get; set; }
    }
}
