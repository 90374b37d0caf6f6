/*
 * Data holder for a visitor with long neighbourhood and city codes and its address pieces as
 * strings, including the street number, which stays text rather than a number.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Visitador
    {
        public long CodigoVisitador { get; set; }
        public long CodigoBairro { get; set; }
        public long CodigoCidade { get; set; }
        public string NomeVisitador { get; set; }
        public string CepVisitador { get; set; }
        public string EnderecoVisitador { get; set; }
        public string NumeroEndereco { get; set; }
        public string ComplementoVisitador { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
