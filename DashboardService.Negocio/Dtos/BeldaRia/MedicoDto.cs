/*
 * Carries one Medico record with contact fields and the string codes CodigoBairro, CodigoCidade
 * and CodigoVisitador. These codes are text, like the IntegracaoId that VisitadorServico builds
 * for VisitadorDto.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class MedicoDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoBairro { get; set; }
        public string CodigoCidade { get; set; }
        public string NomeMedico { get; set; }
        public string Sexo { get; set; }
        public string CelularMedico { get; set; }
        public string TelefoneMedico { get; set; }
        public string EmailMedico { get; set; }
        public string CodigoVisitador { get; set; }
    }
}
