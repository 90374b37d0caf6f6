/*
 * Carries an IntegracaoId and Descricao pair plus the inherited timestamps; travels in
 * PacoteLocalizacaoDto.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class UnidadeMedidaDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string Descricao { get; set; }
    }
}
