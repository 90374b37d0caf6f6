/*
 * Record built by VisitadorServico.Get from the Visitador entity. The three numeric codes are cast
 * to int and turned into strings, and the text fields and both timestamps are copied as they are.
 */
using DashboardService.Negocio.Dtos.Abstract;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class VisitadorDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoBairro { get; set; }
        public string CodigoCidade { get; set; }
        public string NomeVisitador { get; set; }
        public string CepVisitador { get; set; }
        public string EnderecoVisitador { get; set; }
        public string NumeroEndereco { get; set; }
        public string ComplementoVisitador { get; set; }
    }
}
