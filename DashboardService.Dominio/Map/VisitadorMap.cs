/*
 * Maps Visitador to the visitador table in the data schema, keyed by CodigoVisitador; no
 * relationship is configured here, so CodigoBairro and CodigoCidade are just plain columns.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class VisitadorMap : EntityTypeConfiguration<Visitador>
    {
        public VisitadorMap()
        {
            ToTable("visitador", "data");
            HasKey(p => p.CodigoVisitador);            
            Property(p => p.CodigoVisitador).HasColumnName("codigovisitador");
            Property(p => p.CodigoBairro).HasColumnName("codigobairro");
            Property(p => p.CodigoCidade).HasColumnName("codigocidade");
            Property(p => p.NomeVisitador).HasColumnName("nomevisitador");
            Property(p => p.CepVisitador).HasColumnName("cepvisitador");
            Property(p => p.EnderecoVisitador).HasColumnName("enderecovisitador");
            // NumeroEndereco is the one address property without the Visitador suffix, and its
            // column name must match the table exactly as written.
            Property(p => p.NumeroEndereco).HasColumnName("numeroendereco");
            Property(p => p.ComplementoVisitador).HasColumnName("complementovisitador");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
