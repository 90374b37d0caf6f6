/*
 * Among the BeldaRia DTOs, only this one carries a ContaId Guid. Its other fields are strings:
 * codes, a CNPJ, a CEP, an address and names.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class FilialDto : AbstractIntegracaoDto
    {
        public Guid ContaId { get; set; }
        public string IntegracaoId { get; set; }
        public string CodigoCidade { get; set; }
        public string CodigoFilialPagamento { get; set; }
        public string CnpjEmpresa { get; set; }
        public string CepEmpresa { get; set; }
        public string EnderecoEmpresa { get; set; }
        public string FantasiaEmpresa { get; set; }
        public string NomeFilial { get; set; }
    }
}
