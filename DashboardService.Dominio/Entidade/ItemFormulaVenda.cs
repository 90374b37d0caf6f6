/*
 * Data holder for one item line of a sold formula, tied to its formula by CodigoVenda and
 * CodigoFormulaVenda and numbered within it by SequenciaItemFormulaVenda. QuantidadeCalculada is a
 * required decimal, while Quantidade, ValorUnitario, ValorTotal and CalculoItem may be NULL.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class ItemFormulaVenda
    {
        public long CodigoGrupo { get; set; }
        public long CodigoProduto { get; set; }
        public long CodigoVenda { get; set; }
        public long CodigoFormulaVenda { get; set; }
        public long SequenciaItemFormulaVenda { get; set; }
        public decimal? ValorTotal { get; set; }
        public decimal? ValorUnitario { get; set; }
        public decimal? Quantidade { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public string UnidadeMedidaId { get; set; }
        public decimal? CalculoItem { get; set; }
        public decimal QuantidadeCalculada { get; set; }
    }
}
