/*
 * Holds one ABC-curve result: the period it covers, when it was processed, the three CurvaA/B/C
 * values and a TipoGeracaoCurva code, all nullable.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class CurvaAbcDto : AbstractIntegracaoDto
    {
        public DateTime? DataProcessamento { get; set; }
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
        public decimal? CurvaA { get; set; }
        public decimal? CurvaB { get; set; }
        public decimal? CurvaC { get; set; }
        public int? TipoGeracaoCurva { get; set; }
    }
}
