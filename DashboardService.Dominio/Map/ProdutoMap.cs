/*
 * Maps Produto to the produto table in the data schema; several property names differ from their
 * columns, and each HasColumnName call is what ties the two together.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;

namespace DashboardService.Dominio.Map
{
    public class ProdutoMap : EntityTypeConfiguration<Produto>
    {
        public ProdutoMap()
        {
            ToTable("produto", "data");
            // With a composite key, the same CodigoProduto can exist under different groups, and
            // the order of the anonymous type gives the key order for Find; MovimentoProdutoMap
            // carries the same codigogrupo and codigoproduto columns.
            HasKey(p => new { p.CodigoGrupo, p.CodigoProduto });
            Property(p => p.CodigoGrupo).HasColumnName("codigogrupo");
            Property(p => p.CodigoProduto).HasColumnName("codigoproduto");
            Property(p => p.Descricao).HasColumnName("descricaoproduto");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
            // SiglaUnidadeMedida is stored under siglaunidadeestoque, so without this call Entity
            // Framework would look for a column named after the property.
            Property(p => p.SiglaUnidadeMedida).HasColumnName("siglaunidadeestoque");
            Property(p => p.EstoqueMinimo).HasColumnName("estoqueminimoproduto");
            Property(p => p.CurvaAbc).HasColumnName("curvaabcproduto");
            Property(p => p.FatorReferencia).HasColumnName("fatorreferenciaproduto");
            Property(p => p.ValorCusto).HasColumnName("valorcustoproduto");
            Property(p => p.ValorCustoReferencia).HasColumnName("custoreferenciaproduto");
            Property(p => p.ValorCustoMedio).HasColumnName("customedioproduto");
        }
    }
}
