/*
 * Property bag for a Cliente record that holds CodigoBairro and CodigoCidade as numeric codes and
 * SiglaEstado as text, which match the key types of Bairro, Cidade and Estado. Contact, address
 * and document fields are all strings.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Cliente
    {
        public long Codigo { get; set; }
        public long CodigoBairro { get; set; }        
        public long CodigoCidade { get; set; }
        public string NomeCliente { get; set; }
        public string Sexo { get; set; }
        public string CelularCliente { get; set; }
        public string TelefoneCliente { get; set; }
        public string CepCliente { get; set; }
        public string EnderecoCliente { get; set; }
        public string NumeroEnderecoCliente { get; set; }
        public string EmailCliente { get; set; }
        public string ObsgeralCliente { get; set; }
        public DateTime? DataNascimentoCliente { get; set; }
        public string CodigoTipoDocumento { get; set; }
        public DateTime? DataAlteracao { get; set; }
        /// <summary>
        /// Unlike Bairro and Cidade, both dates here may be null, so a reader must handle a missing
        /// DataDeCadastro.
        /// </summary>
        public DateTime? DataDeCadastro { get; set; }
        public string SiglaEstado { get; set; }        
    }
}
