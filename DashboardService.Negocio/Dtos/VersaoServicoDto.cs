/*
 * Pairs a ContaId Guid with a Versao string.
 */
using System;

namespace DashboardService.Negocio.Dtos
{
    public class VersaoServicoDto
    {
        public string Versao { get; set; }
        public Guid ContaId { get; set; }
    }
}
