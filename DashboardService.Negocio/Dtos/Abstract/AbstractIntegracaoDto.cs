/*
 * Shared base for the integration DTOs, holding a nullable change date and a required registration
 * date.
 */
using System;

namespace DashboardService.Negocio.Dtos.Abstract
{
    public abstract class AbstractIntegracaoDto
    {
        public DateTime? DataAlteracao { get; set; }
        public DateTime DataDeCadastro { get; set; }
    }
}
