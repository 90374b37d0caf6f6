/*
 * Carries an IntegracaoId and Nome pair plus the inherited timestamps.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class PaisDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string Nome { get; set; }
    }
}
