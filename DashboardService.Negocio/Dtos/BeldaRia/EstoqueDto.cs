/*
 * Stock balance record with no IntegracaoId: a non-nullable decimal Saldo, keyed by the strings
 * CodigoFilial, ProdutoId and GrupoId.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class EstoqueDto : AbstractIntegracaoDto
    {
        public string CodigoFilial { get; set; }
        public string ProdutoId { get; set; }
        public string GrupoId { get; set; }
        public decimal Saldo { get; set; }
    }
}
