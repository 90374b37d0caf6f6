/*
 * Entity Framework 6 configuration that binds MovimentoProduto to the movimentoproduto table in
 * the data schema and names every column explicitly; it takes effect only once it is added to a
 * DbModelBuilder's configurations.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;

namespace DashboardService.Dominio.Map
{
    public class MovimentoProdutoMap : EntityTypeConfiguration<MovimentoProduto>
    {
        public MovimentoProdutoMap()
        {
            ToTable("movimentoproduto", "data");
            // The composite key lets the same CodigoMovimentoProduto repeat with different
            // AjusteMovimentoProduto values, and the order of the anonymous type is the key order
            // that DbSet.Find expects.
            HasKey(p => new { p.CodigoMovimentoProduto, p.AjusteMovimentoProduto });
            Property(p => p.CodigoMovimentoProduto).HasColumnName("codigomovimentoproduto");
            Property(p => p.AjusteMovimentoProduto).HasColumnName("ajustemovimentoproduto");
            Property(p => p.CodigoGrupo).HasColumnName("codigogrupo");
            Property(p => p.CodigoProduto).HasColumnName("codigoproduto");
            Property(p => p.QuantidadeMovimentada).HasColumnName("quantidademovimentada");
            // From here on, several property names differ from their columns (Saldo, CodigoVenda,
            // ValorCusto, ValorCustoMedio), so a renamed property must keep its HasColumnName.
            Property(p => p.Saldo).HasColumnName("saldoproduto");
            Property(p => p.CodigoVenda).HasColumnName("numerovenda");
            Property(p => p.CodigoFilial).HasColumnName("codigofilial");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
            Property(p => p.DataHoraMovimentoProduto).HasColumnName("datahoramovimentoproduto");
            Property(p => p.ValorCusto).HasColumnName("valorcustoproduto");
            Property(p => p.ValorCustoMedio).HasColumnName("customedioproduto");
        }
    }
}
