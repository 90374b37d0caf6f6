/*
 * Carries SiglaEstado and NomeEstado; unlike most sibling DTOs it has no IntegracaoId.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class EstadoDto : AbstractIntegracaoDto
    {
        public string SiglaEstado { get; set; }
        public string NomeEstado { get; set; }
    }
}
