/*
 * Maps UnidadeMedida to the unidade table in the data schema.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;

namespace DashboardService.Dominio.Map
{
    public class UnidadeMedidaMap : EntityTypeConfiguration<UnidadeMedida>
    {
        public UnidadeMedidaMap()
        {
            ToTable("unidade", "data");
            // The single-property anonymous key acts the same as HasKey(u => u.SiglaUnidade), so
            // the text sigla alone identifies a unit and must be unique.
            HasKey(u => new { u.SiglaUnidade });
            Property(u => u.TipoUnidade).HasColumnName("tipounidade");
            Property(u => u.FatorUnidade).HasColumnName("fatorunidade");
            Property(u => u.SiglaUnidade).HasColumnName("siglaunidade");
            Property(u => u.DescricaoUnidade).HasColumnName("descricaounidade");
            Property(u => u.DataAlteracao).HasColumnName("dt_alter");
            Property(u => u.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
