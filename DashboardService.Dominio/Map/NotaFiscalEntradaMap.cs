/*
 * Maps NotaFiscalEntrada onto the notafiscalentrada table in the data schema with explicit column
 * names.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;

namespace DashboardService.Dominio.Map
{
    public class NotaFiscalEntradaMap : EntityTypeConfiguration<NotaFiscalEntrada>
    {
        public NotaFiscalEntradaMap()
        {
            ToTable("notafiscalentrada", "data");
            // The key is series, number and supplier code; declaring it explicitly stops Entity
            // Framework from choosing Id by convention, so Id stays an ordinary column.
            HasKey(n => new { n.Serie, n.Numero, n.CodigoFornecedor });
            Property(n => n.Serie).HasColumnName("serienota");
            Property(n => n.Numero).HasColumnName("numeronota");
            Property(n => n.CodigoFornecedor).HasColumnName("codigofornecedor");
            Property(n => n.Id).HasColumnName("idnotafiscalentrada");
            Property(n => n.DataEmissao).HasColumnName("dataemissaonota");
            Property(n => n.CodigoFilial).HasColumnName("codigofilial");
            Property(n => n.ValorNota).HasColumnName("valornota");
            Property(n => n.DataAlteracao).HasColumnName("dt_alter");
            // The property here is DataCadastro, not DataDeCadastro as in the other maps, though
            // the column is the same dt_creation.
            Property(n => n.DataCadastro).HasColumnName("dt_creation");
        }
    }
}
