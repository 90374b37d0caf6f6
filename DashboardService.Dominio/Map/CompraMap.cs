/*
 * Maps the Compra entity to the plural "compras" table in the "data" schema, keyed on
 * CodigoCompra.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class CompraMap : EntityTypeConfiguration<Compra>
    {
        public CompraMap()
        {
            this.ToTable("compras", "data");
            this.HasKey(c => c.CodigoCompra);
            // The key column is "idcompra" rather than the codigo-prefixed names most other maps
            // use.
            this.Property(c => c.CodigoCompra).HasColumnName("idcompra");
            this.Property(c => c.CodigoFilial).HasColumnName("codigofilial");
            this.Property(c => c.CurvaAbc).HasColumnName("curvaabc");
            this.Property(c => c.TotalCompra).HasColumnName("totalcompra");
            // The emission date sits in a column named simply "data", unlike FormulaVendaMap's
            // "dataemissao".
            this.Property(c => c.DataEmissao).HasColumnName("data");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
