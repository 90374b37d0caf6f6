/*
 * Data holder for a unit of measure known by its text SiglaUnidade, with a type, a nullable
 * decimal FatorUnidade and a description.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class UnidadeMedida
    {
        public string SiglaUnidade { get; set; }
        public string TipoUnidade { get; set; }
        public decimal? FatorUnidade { get; set; }
        public string DescricaoUnidade { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
