/*
 * Data holder for one product line of an incoming invoice. Serie, Numero, CodigoFornecedor and
 * NotaEntradaId repeat the invoice's identifying fields rather than holding a reference, and
 * HoraOperacao and DataOperacao are two separate required DateTime values.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class ItemNotaFiscalEntrada
    {
        public string Serie { get; set; }
        public long Numero { get; set; }
        public DateTime HoraOperacao { get; set; }
        public DateTime DataOperacao { get; set; }
        public int CodigoFornecedor { get; set; }
        public int NotaEntradaId { get; set; }
        public long CodigoGrupo { get; set; }
        public long CodigoProduto { get; set; }
        public decimal? Quantidade { get; set; }
        public decimal? ValorUnitario { get; set; }
        public decimal? ValorTotal { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
