/*
 * Data holder for a product group carrying the long CodigoGrupo. Each of the three flags is a
 * nullable bool, so a group may leave a switch unset (NULL) rather than false; percentages,
 * discount limit and reference factor are nullable decimals.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class GrupoProduto
    {
        public long CodigoGrupo { get; set; }
        public bool? AtivaControleLotesAcabado { get; set; }
        public bool? AtivaControleLotesDrogaria { get; set; }
        public long? CodigoGrupoLp { get; set; }
        public decimal? ComissaoGrupo { get; set; }
        public decimal? DescontoMaximo { get; set; }
        public string Descricao { get; set; }
        public decimal? FatorReferenciaGrupo { get; set; }
        public decimal? PercentualDescontoGrupo { get; set; }
        public string TipoGrupo { get; set; }
        public bool? AtivaPesagemGrupo { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
