/*
 * Data holder for a country: a long Codigo, its Nome and the two record dates.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Pais
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
