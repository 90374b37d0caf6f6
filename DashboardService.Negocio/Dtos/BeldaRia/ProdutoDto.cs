/*
 * One product with both an IntegracaoId and a CodigoProduto/CodigoGrupo pair, plus unit, minimum
 * stock and cost fields. Every numeric field is nullable. CurvaAbc is an int? here, while
 * CurvaAbcDto holds curve values as decimal?.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class ProdutoDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoGrupo { get; set; }
        public string Descricao { get; set; }
        public string SiglaUnidadeMedida { get; set; }
        public decimal? EstoqueMinimo { get; set; }
        public int? CurvaAbc { get; set; }
        public decimal? FatorReferencia { get; set; }
        public decimal? ValorCusto { get; set; }
        public decimal? ValorCustoMedio { get; set; }
        public decimal? ValorCustoReferencia { get; set; }
    }
}
