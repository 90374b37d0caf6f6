/*
 * Carries one vendedor record: IntegracaoId, a CodigoCidade code, Email, Sexo, and both full and
 * abbreviated names, all as strings.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class VendedorDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoCidade { get; set; }
        public string Email { get; set; }
        public string Sexo { get; set; }
        public string NomeAbreviado { get; set; }
        public string NomeVendedor { get; set; }
    }
}
