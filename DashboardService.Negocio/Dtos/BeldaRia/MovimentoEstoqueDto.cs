/*
 * One stock movement for a product in a filial on a given Data. Saldo is required, while
 * ValorCusto and ValorCustoMedio are nullable. Unlike EstoqueDto, it has an IntegracaoId.
 */
using DashboardService.Negocio.Dtos.Abstract;
using System;

namespace DashboardService.Negocio.Dtos.BeldaRia
{
    public class MovimentoEstoqueDto : AbstractIntegracaoDto
    {
        public string IntegracaoId { get; set; }
        public string CodigoFilial { get; set; }
        public string CodigoGrupo { get; set; }
        public string CodigoProduto { get; set; }
        public DateTime Data { get; set; }
        public decimal Saldo { get; set; }
        public decimal? ValorCusto { get; set; }
        public decimal? ValorCustoMedio { get; set; }
    }
}
