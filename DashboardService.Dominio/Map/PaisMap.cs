/*
 * Maps Pais to the pais table in the data schema, keyed by Codigo stored in the idpais column,
 * along with the shared dt_alter and dt_creation date columns.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;

namespace DashboardService.Dominio.Map
{
    public class PaisMap : EntityTypeConfiguration<Pais>
    {
        public PaisMap()
        {
            ToTable("pais", "data");
            HasKey(p => p.Codigo);
            Property(p => p.Codigo).HasColumnName("idpais");
            Property(p => p.Nome).HasColumnName("nome");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
