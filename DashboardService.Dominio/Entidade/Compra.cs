/*
 * Property bag for a Compra record with a decimal total; CodigoFilial may be null, while both
 * dates are non-nullable and default to DateTime.MinValue when unset.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Compra
    {
        public long CodigoCompra { get; set; }
        public long? CodigoFilial { get; set; }        
        public DateTime DataEmissao { get; set; }
        public string CurvaAbc { get; set; }
        public decimal TotalCompra { get; set; }
        public DateTime DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }        
    }
}
