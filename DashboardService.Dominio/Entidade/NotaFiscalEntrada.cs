/*
 * Data holder for an incoming invoice header carrying Serie, Numero and CodigoFornecedor; Id is a
 * nullable int and DataEmissao is required.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class NotaFiscalEntrada
    {
        public string Serie { get; set; }
        public long Numero { get; set; }
        public int CodigoFornecedor { get; set; }
        public int? Id { get; set; }
        public DateTime DataEmissao { get; set; }
        public long CodigoFilial { get; set; }
        public decimal? ValorNota { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataCadastro { get; set; }
    }
}
