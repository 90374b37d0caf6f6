/*
 * Maps the FormaFarmaceutica entity to the "formafarmaceutica" table in the "data" schema, keyed
 * on Codigo. It configures column names only.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class FormaFarmaceuticaMap : EntityTypeConfiguration<FormaFarmaceutica>
    {
        public FormaFarmaceuticaMap()
        {
            this.ToTable("formafarmaceutica", "data");
            this.HasKey(f => f.Codigo);
            // FormulaVendaMap stores this key's values in its own codigoforma column, through
            // CodigoFormaFarmaceutica.
            this.Property(p => p.Codigo).HasColumnName("codigoforma");
            this.Property(p => p.Descricao).HasColumnName("descricaoforma");
            this.Property(p => p.ValorMinimoForma).HasColumnName("valorminimoforma");
            this.Property(p => p.TipoForma).HasColumnName("tipoforma");
            this.Property(p => p.CustoAdicionalForma).HasColumnName("custoadicionalforma");
            this.Property(p => p.UsoForma).HasColumnName("usoforma");
            // The veiculo group and product codes are plain scalar columns, and no link to the
            // grupo table or any product table is configured.
            this.Property(p => p.CodigoGrupoVeiculo).HasColumnName("codigogrupoveiculo");
            this.Property(p => p.CodigoProdutoVeiculo).HasColumnName("codigoprodutoveiculo");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
        }
    }
}
