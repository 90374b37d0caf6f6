/*
 * Maps the FormulaVenda entity to the "formulavenda" table in the "data" schema, with a two-part
 * key of formula number and sale number. It then names the column for each pricing, quantity,
 * percentage, date and status property. Every property is renamed explicitly. Key and reference
 * codes sit in columns prefixed "numero" or "codigo", while most value columns end in "formula".
 * No relationships are configured, so the medico, visitador, filial and forma codes are stored
 * only as scalar values.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;

namespace DashboardService.Dominio.Map
{
    public class FormulaVendaMap : EntityTypeConfiguration<FormulaVenda>
    {
        public FormulaVendaMap()
        {
            this.ToTable("formulavenda", "data");
            // The key is composite, so a formula number only has to be unique within its sale. For
            // example, rows (1, 500) and (1, 501) can coexist, but a second (1, 500) would clash.
            // The order of members in the anonymous type sets the key order, formula number first
            // and sale number second. Calls that take key values positionally, such as Find, must
            // follow this order.
            this.HasKey(p => new { p.CodigoFormulaVenda, p.CodigoVenda });
                        
            // The key properties are named Codigo but stored in "numero" columns.
            this.Property(p => p.CodigoFormulaVenda).HasColumnName("numeroformula");
            this.Property(p => p.CodigoVenda).HasColumnName("numerovenda");
            this.Property(p => p.CodigoMedico).HasColumnName("codigomedico");
            this.Property(p => p.CodigoVisitador).HasColumnName("codigovisitador");
            this.Property(p => p.CodigoFilialProducao).HasColumnName("codigofilialproducao");
            this.Property(p => p.PercentualAcrescimoFormula).HasColumnName("percentualacrescimoformula");
            this.Property(p => p.PercentualComissaoFormula).HasColumnName("percentualcomissaoformula");
            this.Property(p => p.PercentualDescontoFormula).HasColumnName("percentualdescontoformula");
            this.Property(p => p.QuantidadeCalculadaCapsulas).HasColumnName("quantidadecalculadacapsulas");
            this.Property(p => p.QuantidadeCapsulasFormula).HasColumnName("quantidadecapsulasformula");
            this.Property(p => p.QuantidadeFormula).HasColumnName("quantidadeformula");
            this.Property(p => p.SiglaUnidade).HasColumnName("siglaunidade");
            this.Property(p => p.SiglaUnidadeDose).HasColumnName("siglaunidadedose");
            this.Property(p => p.ValorAcrescimoFormula).HasColumnName("valoracrescimoformula");
            this.Property(p => p.ValorBrutoFormula).HasColumnName("valorbrutoformula");
            this.Property(p => p.ValorComplementoMinimo).HasColumnName("valorcomplementominimo");
            this.Property(p => p.ValorCustoAssociacaoFormula).HasColumnName("valorcustoassociacaoformula");
            this.Property(p => p.ValorCustoExcipienteFormula).HasColumnName("valorcustoexcipienteformula");
            this.Property(p => p.ValorCustoFormula).HasColumnName("valorcustoformula");
            this.Property(p => p.ValorDescontoFormula).HasColumnName("valordescontoformula");
            this.Property(p => p.ValorEmbalagemFormula).HasColumnName("valorembalagemformula");
            this.Property(p => p.ValorCustoEmbalagemFormula).HasColumnName("valorcustoembalagemformula");
            this.Property(p => p.ValorExcipienteFormula).HasColumnName("valorexcipienteformula");
            this.Property(p => p.ValorFormaFormula).HasColumnName("valorformaformula");
            this.Property(p => p.ValorLiquidoFormula).HasColumnName("valorliquidoformula");
            this.Property(p => p.ValorLiquidoVendaFormula).HasColumnName("valorliquidovendaformula");
            this.Property(p => p.ValorMinimo).HasColumnName("valorminimo");
            this.Property(p => p.ValorUnitarioFormula).HasColumnName("valorunitarioformula");
            this.Property(p => p.ValorVendaFormula).HasColumnName("valorvendaformula");
            // Unlike CompraMap's "data" column, the emission date here is stored in "dataemissao".
            this.Property(p => p.DataEmissao).HasColumnName("dataemissao");
            this.Property(p => p.ValidadeFormula).HasColumnName("validadeformula");
            this.Property(p => p.QuantidadeVezesFormula).HasColumnName("quantidadevezesformula");
            this.Property(p => p.DataAlteracao).HasColumnName("dt_alter");
            this.Property(p => p.DataDeCadastro).HasColumnName("dt_creation");
            this.Property(p => p.StatusFormula).HasColumnName("statusformula");
            // The property name differs from the column: this holds the value that
            // FormaFarmaceuticaMap uses as its key column, codigoforma.
            this.Property(p => p.CodigoFormaFarmaceutica).HasColumnName("codigoforma");
            // VolumeBase is stored under the longer column name volumebaseformula.
            this.Property(p => p.VolumeBase).HasColumnName("volumebaseformula");
        }
    }
}
