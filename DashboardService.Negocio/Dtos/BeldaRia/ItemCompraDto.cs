/*
 * One compra item. It has no IntegracaoId and repeats Serie, Numero and CodigoFornecedor from
 * CompraDto, adding an int NotaEntradaId. The operation moment is split into two DateTime fields,
 * DataOperacao and HoraOperacao, and quantity and values are nullable decimals.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class ItemCompraDto : AbstractIntegracaoDto
    {
        public string Serie { get; set; }
        public long Numero { get; set; }
        public int CodigoFornecedor { get; set; }
        public int NotaEntradaId { get; set; }
        public DateTime DataOperacao { get; set; }
        public DateTime HoraOperacao { get; set; }
        public string CodigoGrupo { get; set; }
        public string CodigoProduto { get; set; }
        public decimal? Quantidade { get; set; }
        public decimal? ValorUnitario { get; set; }
        public decimal? ValorTotal { get; set; }
    }
}
