/*
 * Maps Parametro to the parametro table in the data schema, covering the company identification,
 * Dashboard and Curva ABC fields with explicit column names.
 */
using DashboardService.Dominio.Entidade;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;

namespace DashboardService.Dominio.Map
{
    public class ParametroMap : EntityTypeConfiguration<Parametro>
    {
        public ParametroMap()
        {
            ToTable("parametro", "data");
            // The key is the RazaoSocialEmpresa text column, so each row needs a distinct value
            // there, and changing it changes the row's identity for Entity Framework.
            HasKey(p => p.RazaoSocialEmpresa);
            Property(p => p.RazaoSocialEmpresa).HasColumnName("razaosocialempresa");
            Property(p => p.DashboardContaId).HasColumnName("dashboardcontaid");
            Property(p => p.CnpjEmpresa).HasColumnName("cnpjempresa");
            Property(p => p.DashboardDataUltimaSincronizacao).HasColumnName("dashboarddataultimasincronizacao");
            // The Curva properties map to differently named columns (datainicialcurva,
            // datacalculocurva, percentualclassea and so on), so keep these calls when renaming.
            Property(p => p.DataInicialCurvaAbc).HasColumnName("datainicialcurva");
            Property(p => p.DataFinalCurvaAbc).HasColumnName("datafinalcurva");
            Property(p => p.DataProcessamentoCurvaAbc).HasColumnName("datacalculocurva");
            Property(p => p.CurvaA).HasColumnName("percentualclassea");
            Property(p => p.CurvaB).HasColumnName("percentualclasseb");
            Property(p => p.CurvaC).HasColumnName("percentualclassec");
            Property(p => p.TipoGeracaoCurva).HasColumnName("tipogeracaocurva");
        }
    }
}
