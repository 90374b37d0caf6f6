/*
 * Maps sale items onto the itemvenda table of the data schema, binding each property of ItemVenda
 * to its column. This covers codes, percentages, monetary values, unit and change dates.
 * MapConfig.Register adds the map to the model.
 */
using System.Data.Entity.ModelConfiguration;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Dominio.Map
{
    public class ItemVendaMap : EntityTypeConfiguration<ItemVenda>
    {
        public ItemVendaMap()
        {
            ToTable("itemvenda", "data");
            // The explicit member names in the anonymous type match the property names, so the key
            // is the sale number followed by the item sequence. An item is identified only within
            // its sale.
            this.HasKey(p => new { CodigoVenda = p.CodigoVenda, CodigoItemVenda = p.CodigoItemVenda });
            // CodigoItemVenda is bound to the sequence column, so its value is the item's position
            // in the sale, not a separate item code.
            this.Property(p => p.CodigoItemVenda).HasColumnName("sequenciaitemvenda");
            this.Property(p => p.CodigoVenda).HasColumnName("numerovenda");
            this.Property(p => p.CodigoGrupo).HasColumnName("codigogrupo");
            this.Property(p => p.CodigoProduto).HasColumnName("codigoproduto");
            // The doctor and visitor codes are mapped as plain columns. This class sets up no
            // navigation or relationship to MedicoMap or any other entity.
            this.Property(p => p.CodigoMedico).HasColumnName("codigomedico");
            this.Property(p => p.CodigoVisitador).HasColumnName("codigovisitador");
            // The percentage and value columns for increase, discount, discount reversal and
            // commission are each mapped one-to-one. The class does no calculation, so any link
            // between a percentage and its value depends on the data.
            this.Property(p => p.PercentualAcrescimoItemVenda).HasColumnName("percentualacrescimoitemvenda");
            this.Property(p => p.PercentualComissaoItem).HasColumnName("percentualcomissaoitem");
            this.Property(p => p.PercentualDescontoEstornoItem).HasColumnName("percentualdescontoestornoitem");
            this.Property(p => p.PercentualDescontoItemVenda).HasColumnName("percentualdescontoitemvenda");
            this.Property(p => p.QuantidadeItemVenda).HasColumnName("quantidadeitemvenda");
            this.Property(p => p.ValorAcrescimoItemVenda).HasColumnName("valoracrescimoitemvenda");
            this.Property(p => p.ValorCustoItemVenda).HasColumnName("valorcustoitemvenda");
            this.Property(p => p.ValorDescontoEstornoItem).HasColumnName("valordescontoestornoitem");
            this.Property(p => p.ValorDescontoItemVenda).HasColumnName("valordescontoitemvenda");
            // The column reads valorliquidovendaitem, with its words in a different order from the
            // property ValorLiquidoItemVenda.
            this.Property(p => p.ValorLiquidoItemVenda).HasColumnName("valorliquidovendaitem");
            this.Property(p => p.ValorVendaItemVenda).HasColumnName("valorvendaitemvenda");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
            this.Property(p => p.UnidadeMedidaId).HasColumnName("siglaunidade");
        }
    }
}
