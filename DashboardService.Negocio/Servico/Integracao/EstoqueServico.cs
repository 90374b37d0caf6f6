/*
 * Reads product stock movements and the ABC-curve parameters from the database and shapes them
 * into DTOs for paged synchronization. Get returns, for each branch, group and product, the
 * movement row with the latest timestamp since the sync date. GetSaldoDia returns the latest
 * movement for each such key on each day. Both compute their start date the same way when a first
 * or stock sync is requested, and both page with skip and Infra.Constants.GetRegistro. Each method
 * opens its own Contexto and rethrows failures as a new Exception that carries only the inner
 * message.
 */
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;


namespace DashboardService.Negocio.Servico.Integracao
{
    public class EstoqueServico : BaseService<EstoqueDto>
    {
        /// <summary>
        /// Returns one page of current stock rows, where each row is the newest movement for its
        /// branch, group and product.
        /// </summary>
        public List<EstoqueDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
        {
            using (var _context = new Contexto())
            {
                try
                {
                    // A first or stock sync ignores the given date. In January it starts at the
                    // first day of the current year; in any other month it starts at the first day
                    // of the month six months back. For example, in August it starts at the first
                    // of February, and in March at the first of September of the previous year.
                    DataUltimaSincronizacao = (primeiraSync == true || estoqueSync == true) ? (DateTime.Now.Month <= 1 ? new DateTime(DateTime.Now.Year, 1, 1) : new DateTime(DateTime.Now.AddMonths(-6).Year, DateTime.Now.AddMonths(-6).Month, 1)) : DataUltimaSincronizacao;

                    // Movements with no DataAlteracao are stamped with the current time.
                    // SaveChanges runs inside the loop, so each stamp is committed on its own.
                    var semAlteracao = _context.MovimentoProduto.Where(x => x.DataAlteracao == null).ToList();

                    if (semAlteracao.Count > 0)
                    {
                        foreach (var movimento in semAlteracao)
                        {
                            movimento.DataAlteracao = DateTime.Now;
                            _context.SaveChanges();
                        }
                    }

                    // Only builds a query and does not run it here: it groups movements since the
                    // start date by branch, group and product and keeps the highest movement
                    // timestamp of each group.
                    var data = new
                    {
                        ultimosRegistros = _context.MovimentoProduto.Where(x => x.DataHoraMovimentoProduto >= DataUltimaSincronizacao)
                        .GroupBy(x => new
                        {
                            x.CodigoFilial,
                            x.CodigoGrupo,
                            x.CodigoProduto
                        })
                        .Select(s => new
                        {
                            s.Key.CodigoFilial,
                            GrupoId = s.Key.CodigoGrupo,
                            ProdutoId = s.Key.CodigoProduto,
                            DataAlteracao = s.Max(e => e.DataHoraMovimentoProduto.Value)
                        })
                    };

                    // Keeps the rows whose timestamp equals their group's maximum, so two rows
                    // sharing that timestamp are both returned. ToList runs before the ordering,
                    // so sorting and paging happen in memory over every match. Ordering by
                    // product, group and branch keeps page boundaries consistent between calls.
                    return _context.MovimentoProduto.Where(u => data.ultimosRegistros.Any(x => x.CodigoFilial == u.CodigoFilial && x.GrupoId == u.CodigoGrupo && x.ProdutoId == u.CodigoProduto && x.DataAlteracao == u.DataHoraMovimentoProduto) == true).ToList()
                         .OrderBy(x => x.CodigoProduto).ThenBy(x => x.CodigoGrupo).ThenBy(x => x.CodigoFilial)
                        .Skip(skip)
                        .Take(Infra.Constants.GetRegistro)
                        .Select(estoque => new EstoqueDto
                        {
                            GrupoId = Convert.ToString(estoque.CodigoGrupo),
                            ProdutoId = Convert.ToString(estoque.CodigoProduto),
                            CodigoFilial = Convert.ToString(estoque.CodigoFilial),
                            Saldo = estoque.Saldo,
                            DataAlteracao = Convert.ToDateTime(estoque.DataAlteracao),
                            DataDeCadastro = Convert.ToDateTime(estoque.DataDeCadastro)
                        }).ToList();
                }
                catch (Exception ex)
                {
                    // Only the message text of the caught exception is carried into the new one.
                    throw new Exception("Ocorreu um erro ao recuperar os Estoques! => " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns one page of daily positions: for each day from the start date through today, the
        /// newest movement of each branch, group and product on that day.
        /// </summary>
        public List<MovimentoEstoqueDto> GetSaldoDia(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
        {
            using (var _context = new Contexto())
            {
                try
                {
                    // The entry message is logged under the OpcaoLog.ErroApi option.
                    Global.AddLog("Entrou para obter saldo de estoque dia a dia.", DashboardService.Infra.OpcaoLog.ErroApi);
                    DataUltimaSincronizacao = (primeiraSync == true || estoqueSync == true) ? (DateTime.Now.Month <= 1 ? new DateTime(DateTime.Now.Year, 1, 1) : new DateTime(DateTime.Now.AddMonths(-6).Year, DateTime.Now.AddMonths(-6).Month, 1)) : DataUltimaSincronizacao;

                    // Dropping the time part makes each day window start at midnight.
                    var data = DataUltimaSincronizacao.Date;
                    var list = new List<MovimentoEstoqueDto>();

                    // Runs one grouped query per day, today included, so a six-month start means
                    // roughly 180 queries.
                    while (data <= DateTime.Now)
                    {
                        var dataFim = data.AddDays(1);
                        // The upper bound is exclusive, so a movement at exactly midnight falls
                        // only into the day starting then.
                        var movEstoque = _context.MovimentoProduto.AsNoTracking().Where(x => x.DataHoraMovimentoProduto >= data && x.DataHoraMovimentoProduto < dataFim)
                            .GroupBy(x => new
                            {
                                x.CodigoFilial,
                                x.CodigoGrupo,
                                x.CodigoProduto
                            })
                            .Select(s => new
                            {
                                CodigoFilial = s.Key.CodigoFilial.ToString(),
                                GrupoId = s.Key.CodigoGrupo.ToString(),
                                ProdutoId = s.Key.CodigoProduto.ToString(),
                                DataHora = s.Max(x => x.DataHoraMovimentoProduto),
                            })
                            .OrderBy(x => new { x.GrupoId, x.ProdutoId })
                            .ToList();

                        list.AddRange(movEstoque.Select(x => new MovimentoEstoqueDto()
                        {
                            CodigoFilial = x.CodigoFilial,
                            CodigoGrupo = x.GrupoId,
                            CodigoProduto = x.ProdutoId,
                            Data = x.DataHora.Value
                        }).ToList());

                        data = data.AddDays(1);
                    }

                    // The days are merged first and paged afterwards, so skip slices the full list
                    // sorted by group, product and day.
                    var listDto = list.OrderBy(x => x.CodigoGrupo)
                        .ThenBy(x => x.CodigoProduto)
                        .ThenBy(x => x.Data)
                        .Skip(skip)
                        .Take(Infra.Constants.GetRegistro).ToList();

                    listDto.ForEach(e =>
                    {
                        // Loads the movement that matches the key and the exact timestamp,
                        // comparing the codes as strings. FirstOrDefault takes one row if several
                        // match.
                        var ent = _context.MovimentoProduto.Where(x => x.CodigoFilial.ToString() == e.CodigoFilial && x.CodigoGrupo.ToString() == e.CodigoGrupo && x.CodigoProduto.ToString() == e.CodigoProduto && e.Data == x.DataHoraMovimentoProduto).FirstOrDefault();

                        e.DataAlteracao = Convert.ToDateTime(ent.DataAlteracao);
                        e.DataDeCadastro = Convert.ToDateTime(ent.DataDeCadastro);
                        e.Saldo = ent.Saldo;
                        e.ValorCusto = ent.ValorCusto;
                        e.ValorCustoMedio = ent.ValorCustoMedio;
                    });

                    return listDto;
                }
                catch (Exception ex)
                {
                    throw new Exception("Ocorreu um erro ao recuperar o Movimento do estoque! => " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns the ABC-curve settings stored in Parametro.
        /// </summary>
        public CurvaAbcDto GetCurvaAbc(int skip)
        {
            // A positive skip returns an empty DTO, so the settings are only delivered on the
            // first page of a paged sync.
            if (skip > 0)
                return new CurvaAbcDto();

            using (var _context = new Contexto())
            {
                try
                {
                    // Returns the first Parametro row's curve fields, or null when the table has
                    // no rows.
                    return _context.Parametro.AsNoTracking().Select(x => new CurvaAbcDto
                    {
                        DataProcessamento = x.DataProcessamentoCurvaAbc,
                        DataInicial = x.DataInicialCurvaAbc,
                        DataFinal = x.DataFinalCurvaAbc,
                        CurvaA = x.CurvaA,
                        CurvaB = x.CurvaB,
                        CurvaC = x.CurvaC,
                        TipoGeracaoCurva = x.TipoGeracaoCurva
                    }).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    throw new Exception("Ocorreu um erro ao recuperar os dados da Curva Abc! => " + ex.Message);
                }
            }
        }
    }
}
