/*
 * Bundles visitadores, medicos, clientes, vendedores and filiais for one ContaId. FiliaisDto is an
 * ICollection, while the others are List.
 */
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;

namespace DashboardService.Negocio.Dtos.Pacote
{
    public class PacoteVisitadorDto
    {
        public Guid ContaId { get; set; }
        public List<VisitadorDto> VisitadoresDto { get; set; }
        public List<MedicoDto> MedicosDto { get; set; }
        public List<ClienteDto> ClientesDto { get; set; }
        public List<VendedorDto> VendedoresDto { get; set; }
        public ICollection<FilialDto> FiliaisDto { get; set; }

        /// <summary>
        /// True if any of the five collections has items. For example, four empty lists and one
        /// entry in FiliaisDto give true, but only after the four earlier Counts are read, so those
        /// must be non-null.
        /// </summary>
        public bool Valid()
        {
            return VisitadoresDto.Count > 0 ||
                   MedicosDto.Count > 0 ||
                   ClientesDto.Count > 0 ||
                   VendedoresDto.Count > 0 ||
                   FiliaisDto.Count > 0;
        }

    }
}
