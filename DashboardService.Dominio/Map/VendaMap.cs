/*
 * Maps Venda to the venda table in the data schema, keyed by CodigoVenda, with CodigoCliente,
 * CodigoConvenio, CodigoFilial, CodigoVendedor and CodigoVisitador mapped as plain columns
 * alongside the percentage and value columns.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class VendaMap : EntityTypeConfiguration<Venda>
    {
        public VendaMap()
        {
            ToTable("venda", "data");
            HasKey(p => p.CodigoVenda);            
            // The key lives in the numerovenda column, the same column name that
            // MovimentoProdutoMap uses for its CodigoVenda.
            Property(p => p.CodigoVenda).HasColumnName("numerovenda");
            Property(p => p.CodigoCliente).HasColumnName("codigocliente");
            Property(p => p.CodigoConvenio).HasColumnName("codigoconvenio");
            Property(p => p.CodigoFilial).HasColumnName("codigofilial");
            Property(p => p.CodigoVendedor).HasColumnName("codigovendedor");
            Property(p => p.CodigoVisitador).HasColumnName("codigovisitador");
            // Each percentual column sits beside a matching valor column below (acrescimo,
            // desconto, descontoestorno); the mapping stores both as given and derives neither
            // from the other.
            Property(p => p.PercentualAcrescimoVenda).HasColumnName("percentualacrescimovenda");
            Property(p => p.PercentualDescontoEstornoVenda).HasColumnName("percentualdescontoestornovenda");
            Property(p => p.PercentualDescontoVenda).HasColumnName("percentualdescontovenda");
            Property(p => p.StatusOrcamentoVenda).HasColumnName("statusorcamentovenda");
            Property(p => p.OrcamentoVenda).HasColumnName("orcamentovenda");
            Property(p => p.StatusVenda).HasColumnName("statusvenda");
            // ValorTaxaEntregaVenda drops the valor prefix in its column name, so property and
            // column names are not a mechanical match and each HasColumnName call must be kept
            // when renaming.
            Property(p => p.ValorTaxaEntregaVenda).HasColumnName("taxaentregavenda");            
            Property(p => p.ValorAcrescimoVenda).HasColumnName("valoracrescimovenda");
            Property(p => p.ValorBrutoVenda).HasColumnName("valorbrutovenda");
            Property(p => p.ValorDescontoEstornoVenda).HasColumnName("valordescontoestornovenda");
            Property(p => p.ValorDescontoVenda).HasColumnName("valordescontovenda");
            Property(p => p.ValorEntradaVenda).HasColumnName("valorentradavenda");
            Property(p => p.ValorLiquidoVenda).HasColumnName("valorliquidovenda");
            Property(p => p.ValorTotalVenda).HasColumnName("valortotalvenda");
            Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            // The emission date and time are stored in separate columns, dataemissaovenda and
            // horaemissaovenda.
            Property(p => p.DataEmissaoVenda).HasColumnName("dataemissaovenda");
            Property(p => p.HoraEmissaoVenda).HasColumnName("horaemissaovenda");
            Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
