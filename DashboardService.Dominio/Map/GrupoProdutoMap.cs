/*
 * Maps the GrupoProduto entity to the table named "grupo" in the "data" schema, keyed on
 * CodigoGrupo. It covers lot-control and weighing flags, commission, discount and reference
 * factors, and the usual alteration and creation dates. Only column names are configured: no
 * types, lengths or relationships are set here.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class GrupoProdutoMap : EntityTypeConfiguration<GrupoProduto>
    {
        public GrupoProdutoMap()
        {
            // The table name is "grupo", not the entity's name, so queries against GrupoProduto
            // read this table.
            this.ToTable("grupo", "data");
            this.HasKey(g => g.CodigoGrupo);
            this.Property(g => g.CodigoGrupo).HasColumnName("codigogrupo");
            this.Property(g => g.AtivaControleLotesAcabado).HasColumnName("ativacontrolelotesacabado");
            this.Property(g => g.AtivaControleLotesDrogaria).HasColumnName("ativacontrolelotesdrogaria");
            // CodigoGrupoLp is a separate scalar column from the key, and no self-reference to
            // another grupo row is configured.
            this.Property(g => g.CodigoGrupoLp).HasColumnName("codigogrupolp");
            this.Property(g => g.ComissaoGrupo).HasColumnName("comissaogrupo");
            this.Property(g => g.DescontoMaximo).HasColumnName("descontomaximo");
            // Descricao is stored under the column name "descricaogrupo".
            this.Property(g => g.Descricao).HasColumnName("descricaogrupo");
            this.Property(g => g.FatorReferenciaGrupo).HasColumnName("fatorreferenciagrupo");
            this.Property(g => g.PercentualDescontoGrupo).HasColumnName("percentualdescontogrupo");
            this.Property(g => g.TipoGrupo).HasColumnName("tipogrupo");
            this.Property(g => g.AtivaPesagemGrupo).HasColumnName("ativapesagemgrupo");
            this.Property(g => g.DataAlteracao).HasColumnName("dt_alter");
            this.Property(g => g.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
