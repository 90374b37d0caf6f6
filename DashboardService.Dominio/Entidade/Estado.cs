/*
 * Property bag for an Estado record, identified by the text SiglaEstado rather than by a numeric
 * code.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Estado
    {
        public string SiglaEstado { get; set; }
        public string NomeEstado { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
