/*
 * Data holder for settings: the company's identity, the dashboard account and last sync time, and
 * the ABC curve period, processing date, the nullable decimals CurvaA to CurvaC and a generation
 * type.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Parametro
    {
        public string RazaoSocialEmpresa { get; set; }
        public string DashboardContaId { get; set; }
        public string CnpjEmpresa { get; set; }
        public DateTime? DashboardDataUltimaSincronizacao { get; set; }
        public DateTime? DataInicialCurvaAbc { get; set; }
        public DateTime? DataFinalCurvaAbc { get; set; }
        public DateTime? DataProcessamentoCurvaAbc { get; set; }
        public decimal? CurvaA { get; set; }
        public decimal? CurvaB { get; set; }
        public decimal? CurvaC { get; set; }
        public int? TipoGeracaoCurva { get; set; }
    }
}
