/*
 * Property bag for a Bairro record; DataAlteracao may be null, while DataDeCadastro always holds a
 * value.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Bairro
    {
        public long Codigo { get; set; }
        public string NomeBairro { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
