/*
 * Maps the Estado entity to the "estado" table in the "data" schema, keyed on its sigla instead of
 * a numeric code.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class EstadoMap : EntityTypeConfiguration<Estado>
    {
        public EstadoMap()
        {
            this.ToTable("estado", "data");
            // ClienteMap's siglaestado column holds values of this key.
            this.HasKey(p => p.SiglaEstado);
            this.Property(p => p.SiglaEstado).HasColumnName("siglaestado");
            this.Property(p => p.NomeEstado).HasColumnName("nomeestado");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
