/*
 * Maps the Medico entity onto the medico table of the data schema for Entity Framework 6. It pairs
 * each property with its column, and MapConfig.Register adds it to the model.
 */
using System.Data.Entity.ModelConfiguration;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Dominio.Map
{
    public class MedicoMap : EntityTypeConfiguration<Medico>
    {
        public MedicoMap()
        {
            ToTable("medico", "data");
            // This map uses a single-column key, unlike the composite keys of the item maps.
            HasKey(p => p.CodigoMedico);
            Property(p => p.CodigoMedico).HasColumnName("codigomedico");
            // The neighbourhood, city and visitor codes are mapped only as scalar columns, and
            // this class configures no relationship for them.
            Property(p => p.CodigoBairro).HasColumnName("codigobairro");
            Property(p => p.CodigoCidade).HasColumnName("codigocidade");
            Property(p => p.CodigoVisitador).HasColumnName("codigovisitador"); 
            Property(p => p.NomeMedico).HasColumnName("nomemedico");
            // The Sexo property is stored in the genero column.
            Property(p => p.Sexo).HasColumnName("genero");
            Property(p => p.CelularMedico).HasColumnName("celularmedico");
            Property(p => p.TelefoneMedico).HasColumnName("telefonemedico");
            Property(p => p.EmailMedico).HasColumnName("emailmedico");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
    
}
