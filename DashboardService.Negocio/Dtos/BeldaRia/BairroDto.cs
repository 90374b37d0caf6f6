/*
 * Carries NomeBairro and IntegracaoId as strings, plus the two inherited timestamps.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class BairroDto : AbstractIntegracaoDto
    {
        public string NomeBairro { get; set; }
        public string IntegracaoId { get; set; }
    }
}
