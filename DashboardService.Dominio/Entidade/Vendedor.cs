/*
 * Data holder for a seller: a long code, a long city code, email, sex, short and full name, and
 * the two record dates.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Vendedor
    {
        public long CodigoVendedor { get; set; }
        public long CodigoCidade { get; set; }
        public string Email { get; set; }
        public string Sexo { get; set; }
        public string NomeAbreviado { get; set; }
        public string NomeVendedor { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
