/*
 * Bundles the ProdutoDto and FormaFarmaceuticaDto lists of one ContaId into a single package.
 */
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;

namespace DashboardService.Negocio.Dtos.Pacote
{
    public class PacoteEstoqueDto
    {
        public Guid ContaId { get; set; }
        public List<ProdutoDto> ProdutosDto { get; set; }
        public List<FormaFarmaceuticaDto> FormasFarmaceuticasDto { get; set; }

        /// <summary>
        /// True when at least one list has items. FormasFarmaceuticasDto must never be null, and
        /// ProdutosDto must be non-null whenever the first list is empty, or Count throws
        /// NullReferenceException.
        /// </summary>
        public bool Valid()
        {
            return FormasFarmaceuticasDto.Count > 0 || ProdutosDto.Count > 0;
        }

    }
}
