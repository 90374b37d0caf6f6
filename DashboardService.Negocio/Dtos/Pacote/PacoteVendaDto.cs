/*
 * Bundles sales, stock balances, stock movements and purchases of one ContaId.
 */
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;

namespace DashboardService.Negocio.Dtos.Pacote
{
    public class PacoteVendaDto
    {
        public Guid ContaId { get; set; }
        public List<VendaDto> VendasDto { get; set; }
        public List<EstoqueDto> EstoquesDto { get; set; }
        public List<MovimentoEstoqueDto> MovimentoEstoqueDto { get; set; }
        public List<CompraDto> ComprasDto { get; set; }

        /// <summary>
        /// True if any list has items, checked in the order VendasDto, MovimentoEstoqueDto,
        /// ComprasDto, EstoquesDto. A later list is only read, and so must only be non-null, when
        /// all earlier ones are empty.
        /// </summary>
        public bool Valid()
        {
            return VendasDto.Count > 0 ||
                   MovimentoEstoqueDto.Count > 0 ||
                   ComprasDto.Count > 0 ||
                   EstoquesDto.Count > 0;
        }

    }
}
