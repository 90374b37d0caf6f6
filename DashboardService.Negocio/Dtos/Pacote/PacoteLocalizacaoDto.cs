/*
 * Bundles one ContaId's lookup collections (bairros, cidades, estados, paises, measurement units
 * and product groups) with a single optional CurvaAbcDto.
 */
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;

namespace DashboardService.Negocio.Dtos.Pacote
{
    public class PacoteLocalizacaoDto
    {
        public Guid ContaId { get; set; }
        public ICollection<BairroDto> BairrosDto { get; set; }
        public ICollection<CidadeDto> CidadesDto { get; set; }
        public ICollection<EstadoDto> EstadosDto { get; set; }
        public ICollection<PaisDto> PaisesDto { get; set; }
        public ICollection<UnidadeMedidaDto> UnidadeMedidasDto { get; set; }
        public ICollection<GrupoProdutoDto> GruposProdutoDto { get; set; }
        public CurvaAbcDto CurvaAbcDto { get; set; }

        /// <summary>
        /// True when any of the six collections has items. CurvaAbcDto and ContaId play no part, so
        /// a package carrying only a curve reports false. Checks stop at the first non-empty
        /// collection, so every collection reached before it must be non-null.
        /// </summary>
        public bool Valid()
        {
            return BairrosDto.Count > 0 ||
                   CidadesDto.Count > 0 ||
                   EstadosDto.Count > 0 ||
                   PaisesDto.Count > 0 ||
                   UnidadeMedidasDto.Count > 0 ||
                   GruposProdutoDto.Count > 0;
        }

    }
}
