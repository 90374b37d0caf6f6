/*
 * Maps the items of incoming fiscal notes onto the itemnotafiscalentrada table of the data schema
 * for Entity Framework 6. It names one column per property, and MapConfig.Register adds the map to
 * the model.
 */
using System.Data.Entity.ModelConfiguration;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Dominio.Map
{
    public class ItemNotaFiscalEntradaMap : EntityTypeConfiguration<ItemNotaFiscalEntrada>
    {
        public ItemNotaFiscalEntradaMap()
        {
            ToTable("itemnotafiscalentrada", "data");
            // The key takes the item's group and product, so each product line of one note, supplier
            // and operation time is its own entity to Entity Framework.
            this.HasKey(i => new { i.Serie, i.Numero, i.HoraOperacao, i.DataOperacao, i.CodigoFornecedor, i.CodigoGrupo, i.CodigoProduto});
            // Series and number identify the note, and the key also takes both the operation date
            // and the operation time, so each of these must be filled for Entity Framework to
            // track a row.
            Property(i => i.Serie).HasColumnName("serienota");
            Property(i => i.Numero).HasColumnName("numeronota");
            Property(i => i.HoraOperacao).HasColumnName("horaoperacao");
            Property(i => i.DataOperacao).HasColumnName("dataoperacao");
            Property(i => i.CodigoFornecedor).HasColumnName("codigofornecedor");
            // The idnotafiscalentrada column is mapped but kept out of the key. Two rows that
            // share it remain separate entities as long as any of the seven key values differs.
            Property(i => i.NotaEntradaId).HasColumnName("idnotafiscalentrada");
            Property(i => i.CodigoGrupo).HasColumnName("codigogrupo");
            Property(i => i.CodigoProduto).HasColumnName("codigoproduto");
            // Quantidade is read from quantidadeunidadeestoque, so the property name alone does
            // not show which column a query filters on.
            Property(i => i.Quantidade).HasColumnName("quantidadeunidadeestoque");
            Property(i => i.ValorUnitario).HasColumnName("valorunitarioitementrada");
            Property(i => i.ValorTotal).HasColumnName("valortotalitementrada");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
