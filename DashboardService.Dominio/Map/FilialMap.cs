/*
 * Maps the Filial entity to the "filial" table in the "data" schema, keyed on Codigo as a long.
 * Unlike most maps here, no dt_creation column is configured. Any Filial property left
 * unconfigured falls back to Entity Framework's convention of a column named after the property.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class FilialMap : EntityTypeConfiguration<Filial>
    {
        public FilialMap()
        {
            this.ToTable("filial", "data");
            this.HasKey<long>(p => p.Codigo);
            this.Property(p => p.Codigo).HasColumnName("codigofilial");
            this.Property(p => p.CnpjEmpresa).HasColumnName("cnpjempresa");
            this.Property(p => p.CepEmpresa).HasColumnName("cepempresa");
            this.Property(p => p.EnderecoEmpresa).HasColumnName("enderecoempresa");
            this.Property(p => p.FantasiaEmpresa).HasColumnName("fantasiaempresa");
            this.Property(p => p.NomeFilial).HasColumnName("nomefilial");
            // CodigoCidade is a scalar column with the same name as CidadeMap's key column, and no
            // relationship is declared.
            this.Property(p => p.CodigoCidade).HasColumnName("codigocidade");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
        }
    }
}
