/*
 * Bundles sale items, formulas, formula items and purchase items of one ContaId.
 */
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;

namespace DashboardService.Negocio.Dtos.Pacote
{
    public class PacoteProdutoDto
    {
        public Guid ContaId { get; set; }
        public List<ItemVendaDto> ItensDto { get; set; }
        public List<FormulaVendaDto> FormulasDto { get; set; }
        public List<ItemFormulaVendaDto> ItensFormulaVendaDto { get; set; }
        public List<ItemCompraDto> ItensCompraDto { get; set; }

        /// <summary>
        /// True when any list has items, checked in the order ItensDto, ItensFormulaVendaDto,
        /// FormulasDto, ItensCompraDto. Each list read before the first non-empty one must be
        /// non-null.
        /// </summary>
        public bool Valid()
        {
            return ItensDto.Count > 0 ||
                   ItensFormulaVendaDto.Count > 0 ||
                   FormulasDto.Count > 0 ||
                   ItensCompraDto.Count > 0;
        }

    }
}
