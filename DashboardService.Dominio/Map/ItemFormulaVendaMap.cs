/*
 * Maps ItemFormulaVenda onto the itemformulavenda table of the data schema, binding each property
 * to its column; MapConfig.Register adds it to the model.
 */
using System.Data.Entity.ModelConfiguration;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Dominio.Map
{
    public class ItemFormulaVendaMap : EntityTypeConfiguration<ItemFormulaVenda>
    {
        public ItemFormulaVendaMap()
        {
            ToTable("itemformulavenda", "data");
            // The five-part key is group, product, sale number, formula number and item sequence.
            // A row is one entity only when all five match, so one product can appear once per
            // sequence inside a formula of a sale.
            this.HasKey(p => new { p.CodigoGrupo, p.CodigoProduto, p.CodigoVenda, p.CodigoFormulaVenda, p.SequenciaItemFormulaVenda });
            this.Property(p => p.CodigoGrupo).HasColumnName("codigogrupo");
            this.Property(p => p.CodigoProduto).HasColumnName("codigoproduto");
            // The property and column names differ here: CodigoVenda reads numerovenda, and on the
            // next line CodigoFormulaVenda reads numeroformula. Raw SQL against this table must
            // use the column names.
            this.Property(p => p.CodigoVenda).HasColumnName("numerovenda");
            this.Property(p => p.CodigoFormulaVenda).HasColumnName("numeroformula");
            this.Property(p => p.SequenciaItemFormulaVenda).HasColumnName("sequenciaitemformulavenda");
            this.Property(p => p.ValorTotal).HasColumnName("valortotalitem");
            this.Property(p => p.ValorUnitario).HasColumnName("valorunitarioitem");
            this.Property(p => p.Quantidade).HasColumnName("quantidade");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            // UnidadeMedidaId is bound to the siglaunidade column, not to a column ending in id.
            this.Property(p => p.UnidadeMedidaId).HasColumnName("siglaunidade");
            this.Property(p => p.CalculoItem).HasColumnName("calculoitem");
            this.Property(p => p.QuantidadeCalculada).HasColumnName("quantidadecalculada");
        }
    }
}
