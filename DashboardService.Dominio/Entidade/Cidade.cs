/*
 * Property bag for a Cidade record; CodigoIbge is kept as a string, and only DataAlteracao may be
 * null.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Cidade
    {
        public long Codigo { get; set; }
        public string NomeCidade { get; set; }
        public string CodigoIbge { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
