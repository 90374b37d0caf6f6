/*
 * Data holder for a doctor record with long codes for neighbourhood, city and visitor, contact
 * strings and dates; the codes are plain numbers with no navigation property to those rows.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Medico
    {
        public long CodigoMedico { get; set; }
        public long CodigoBairro { get; set; }
        public long CodigoCidade { get; set; }
        public long CodigoVisitador { get; set; }
        public string NomeMedico { get; set; }
        public string Sexo { get; set; }
        public string CelularMedico { get; set; }
        public string TelefoneMedico { get; set; }
        public string EmailMedico { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
