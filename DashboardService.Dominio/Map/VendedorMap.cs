/*
 * Maps Vendedor to the vendedor table in the data schema, keyed by CodigoVendedor.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class VendedorMap : EntityTypeConfiguration<Vendedor>
    {
        public VendedorMap()
        {
            ToTable("vendedor", "data");
            HasKey(p => p.CodigoVendedor);            
            Property(p => p.CodigoVendedor).HasColumnName("codigovendedor");
            Property(p => p.CodigoCidade).HasColumnName("codigocidade");
            Property(p => p.Email).HasColumnName("email");
            // Sexo maps to the genero column; without this call Entity Framework would look for a
            // column named Sexo and the query would fail against this table.
            Property(p => p.Sexo).HasColumnName("genero");
            Property(p => p.NomeAbreviado).HasColumnName("nomeabreviado");
            Property(p => p.NomeVendedor).HasColumnName("nomevendedor");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
