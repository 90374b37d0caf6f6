/*
 * Data holder for the Filial set: a long Codigo, company text fields, a long city code and a
 * nullable DataAlteracao, with no navigation properties.
 */
using System;

namespace DashboardService.Dominio.Entidade
{
    public class Filial
    {
        public long Codigo { get; set; }
        public string CnpjEmpresa { get; set; }
        public string CepEmpresa { get; set; }
        public string EnderecoEmpresa { get; set; }
        public string FantasiaEmpresa { get; set; }
        public string NomeFilial { get; set; }
        public long CodigoCidade { get; set; }
        public DateTime? DataAlteracao { get; set; }
    }
}
