/*
 * Data holder for one line of a purchase, tied to it by CodigoCompra and to a product by
 * CodigoGrupo plus CodigoProduto; stock, minimum and the quantity fields are nullable decimals.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class ItemCompra
    {
        public long CodigoItemCompra { get; set; }
        public long CodigoCompra { get; set; }
        public long CodigoGrupo { get; set; }
        public long CodigoProduto { get; set; }
        public decimal? Estoque { get; set; }
        public decimal? EstoqueMinimo { get; set; }
        public decimal? Comprar { get; set; }
        public decimal? QtdVendida { get; set; }
        public decimal? QtdCompra { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
