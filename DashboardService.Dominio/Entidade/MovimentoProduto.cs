/*
 * Data holder for one stock movement of a product, with required Saldo and CodigoFilial but
 * nullable quantity, costs and all three timestamps. CodigoVenda is a nullable long, so the sale
 * code may be NULL.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class MovimentoProduto
    {
        public long CodigoMovimentoProduto { get; set; }
        public int AjusteMovimentoProduto { get; set; }
        public long CodigoGrupo { get; set; }
        public long CodigoProduto { get; set; }
        public decimal? QuantidadeMovimentada { get; set; }
        public decimal Saldo { get; set; }
        public long? CodigoVenda { get; set; }
        public long CodigoFilial { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime? DataDeCadastro { get; set; }
        public DateTime? DataHoraMovimentoProduto { get; set; }
        public decimal? ValorCusto { get; set; }
        public decimal? ValorCustoMedio { get; set; }
    }
}
