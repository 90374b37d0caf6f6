/*
 * Data holder for the FormaFarmaceutica set. Value fields other than Codigo and DataDeCadastro are
 * nullable, so those columns may hold NULL; a NULL in either of those two would fail
 * materialization.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class FormaFarmaceutica
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal? ValorMinimoForma { get; set; }
        public long? TipoForma { get; set; }
        public decimal? CustoAdicionalForma { get; set; }
        public string UsoForma { get; set; }
        public long? CodigoGrupoVeiculo { get; set; }
        public long? CodigoProdutoVeiculo { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
