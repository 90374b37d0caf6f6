/*
 * Carries one FormaFarmaceutica record. Besides the IntegracaoId, Descricao and UsoForma strings,
 * each field is a nullable number: money values as decimal, and the type and veiculo codes as long
 * rather than string.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class FormaFarmaceuticaDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string Descricao { get; set; }
        public decimal? ValorMinimoForma { get; set; }
        public long? TipoForma { get; set; }
        public decimal? CustoAdicionalForma { get; set; }
        public string UsoForma { get; set; }
        public long? CodigoGrupoVeiculo { get; set; }
        public long? CodigoProdutoVeiculo { get; set; }
    }
}
