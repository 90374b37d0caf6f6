/*
 * Maps the ItemCompra entity onto the itemcompras table of the data schema for Entity Framework 6,
 * pairing each property with its lower-case column. The class does nothing by itself until
 * MapConfig.Register adds an instance to the model's configuration registrar.
 */
using System.Data.Entity.ModelConfiguration;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Dominio.Map
{
    public class ItemCompraMap : EntityTypeConfiguration<ItemCompra>
    {
        public ItemCompraMap()
        {
            ToTable("itemcompras", "data");
            // The composite key puts the purchase code first and the item code second, so an item
            // code only has to be unique within one purchase.
            HasKey(p => new {p.CodigoCompra, p.CodigoItemCompra });
            Property(p => p.CodigoItemCompra).HasColumnName("iditemcompra");
            Property(p => p.CodigoCompra).HasColumnName("idcompra");
            Property(p => p.CodigoGrupo).HasColumnName("codigogrupo");
            Property(p => p.CodigoProduto).HasColumnName("codigoproduto");
            Property(p => p.Estoque).HasColumnName("estoque");
            Property(p => p.EstoqueMinimo).HasColumnName("estoqueminimo");
            Property(p => p.Comprar).HasColumnName("comprar");
            Property(p => p.QtdVendida).HasColumnName("qtdevendida");
            Property(p => p.QtdCompra).HasColumnName("qtdecompra");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
