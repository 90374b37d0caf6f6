/*
 * Maps the Cidade entity to the "cidade" table in the "data" schema, keyed on Codigo and naming
 * each property's column.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class CidadeMap : EntityTypeConfiguration<Cidade>
    {
        public CidadeMap()
        {
            this.ToTable("cidade", "data");
            // The explicit long type argument fixes the key selector's return type, so Codigo is
            // read as a long key here.
            this.HasKey<long>(p => p.Codigo);
            this.Property(p => p.Codigo).HasColumnName("codigocidade");
            this.Property(p => p.NomeCidade).HasColumnName("nomecidade");
            this.Property(p => p.CodigoIbge).HasColumnName("codigoibge");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
