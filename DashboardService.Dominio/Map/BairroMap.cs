/*
 * Maps the Bairro entity to the "bairro" table in the "data" schema for Entity Framework's fluent
 * model, with Codigo as the single key and each property given its lower-case column name.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class BairroMap : EntityTypeConfiguration<Bairro>
    {
        public BairroMap()
        {
            this.ToTable("bairro", "data");
            this.HasKey(p => p.Codigo);
            this.Property(p => p.Codigo).HasColumnName("codigobairro");
            this.Property(p => p.NomeBairro).HasColumnName("nomebairro");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
