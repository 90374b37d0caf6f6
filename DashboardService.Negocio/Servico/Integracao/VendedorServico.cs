/*
 * Pages sellers for the integration sync and maps each one to VendedorDto, with the seller and
 * city codes turned into integer strings. Sellers without a change date are given the current time
 * and saved first. After that it follows the same steps as the other services here, with a first
 * sync resetting the cutoff to DateTime.MinValue.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class VendedorServico :BaseService<VendedorDto>
    {
        public List<VendedorDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync)
        {
            using (var _contexto = new Contexto())
            {
                try
                {
                    // Only the first-sync flag widens the cutoff; sellers have no stock-sync
                    // option.
                    DataUltimaSincronizacao = primeiraSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    #region [Todos Registro DataAlteracao = NULL]
                    var Vendedores = _contexto.Vendedor.Where(x => x.DataAlteracao == null).ToList();

                    if (Vendedores.Count > 0)
                    {
                        foreach (var item in Vendedores)
                        {
                            item.DataAlteracao = DateTime.Now;
                            _contexto.SaveChanges();
                        }
                    }
                    #endregion

                    // Read without change tracking and ordered by seller code so the Skip/Take
                    // pages come in a fixed order. Any error while dating or reading is rethrown
                    // below with the seller message in front.
                    return _contexto.Vendedor.AsNoTracking()
                        .Where(v => v.DataAlteracao >= DataUltimaSincronizacao)
                        .OrderBy(x => x.CodigoVendedor)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(vendedor => new VendedorDto()
                        {
                            IntegracaoId = ((int)vendedor.CodigoVendedor).ToString(),
                            CodigoCidade = ((int)vendedor.CodigoCidade).ToString(),
                            Email = vendedor.Email,
                            Sexo = vendedor.Sexo,
                            NomeAbreviado = vendedor.NomeAbreviado,
                            NomeVendedor = vendedor.NomeVendedor,
                            DataAlteracao = vendedor.DataAlteracao,
                            DataDeCadastro = vendedor.DataDeCadastro
                        })
                        .ToList();
                }
                catch (Exception e)
                {
                    throw new Exception("Ocorreu um erro ao recuperar os Vendedores! => " + e.Message);
                }
            }
        }
    }
}
