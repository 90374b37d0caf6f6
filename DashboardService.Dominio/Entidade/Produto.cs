/*
 * Data holder for a product, carrying both CodigoGrupo and CodigoProduto as the other entities do
 * when they point to a product. CurvaAbc is a nullable int, and the stock minimum and the cost
 * figures are nullable decimals.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Produto
    {
        public long CodigoGrupo { get; set; }
        public long CodigoProduto { get; set; }
        public string Descricao { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
        public string SiglaUnidadeMedida { get; set; }
        public decimal? EstoqueMinimo { get; set; }
        public int? CurvaAbc { get; set; }
        public decimal? FatorReferencia { get; set; }
        public decimal? ValorCusto { get; set; }
        public decimal? ValorCustoReferencia { get; set; }
        public decimal? ValorCustoMedio { get; set; }
    }
}
