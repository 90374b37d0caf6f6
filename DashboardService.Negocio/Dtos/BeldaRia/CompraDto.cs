/*
 * Header of one compra record. Serie, Numero and CodigoFornecedor are also carried by
 * ItemCompraDto.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class CompraDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string Serie { get; set; }
        public long Numero { get; set; }
        public int CodigoFornecedor { get; set; }
        public DateTime DataEmissao { get; set; }
        public string CodigoFilial { get; set; }
        /// <summary>
        /// Nullable, unlike Numero and CodigoFornecedor, which read zero when unset.
        /// </summary>
        public decimal? ValorNota { get; set; }
    }
}
