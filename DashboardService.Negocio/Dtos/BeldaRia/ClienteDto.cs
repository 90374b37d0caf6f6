/*
 * Flat transfer record for one cliente row, holding contact, address and document fields. Every
 * field is a string except DataNascimentoCliente, so the codes that refer to other records
 * (CodigoBairro, CodigoCidade, CodigoEstado, CodigoTipoDocumento) travel as text rather than
 * numbers.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class ClienteDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoBairro { get; set; }
        public string CodigoCidade { get; set; }
        public string NomeCliente { get; set; }
        public string Sexo { get; set; }
        public string CelularCliente { get; set; }
        public string TelefoneCliente { get; set; }
        public string CepCliente { get; set; }
        public string EnderecoCliente { get; set; }
        public string NumeroEnderecoCliente { get; set; }
        public string EmailCliente { get; set; }
        public string ObsgeralCliente { get; set; }
        /// <summary>
        /// Nullable, so a missing birth date is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DataNascimentoCliente { get; set; }
        public string CodigoTipoDocumento { get; set; }
        public string CodigoEstado { get; set; }
    }
}
