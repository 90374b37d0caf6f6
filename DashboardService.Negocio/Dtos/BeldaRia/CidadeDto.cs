/*
 * Carries three string fields, IntegracaoId, CodigoIbge and NomeCidade, alongside the two
 * timestamps inherited from the base DTO.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class CidadeDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoIbge { get; set; }
        public string NomeCidade { get; set; }
    }
}
