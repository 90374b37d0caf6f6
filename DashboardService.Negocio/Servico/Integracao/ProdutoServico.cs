/*
 * Reads products for the integration sync a page at a time, by two routes that both return
 * ProdutoDto. Get runs raw SQL against data.produto through ExecutarConsulta and converts each
 * DataRow by hand. Get2 first gives a date to products that lack one and then queries the Produto
 * set through LINQ. Both treat a first sync or a stock sync as a full read by moving the cutoff to
 * DateTime.MinValue, order by group then product code, and page with skip and
 * Constants.GetRegistro. Errors are rethrown as a plain Exception that carries the original
 * message.
 */
using DashboardService.Negocio.Dtos.BeldaRia;
using System;
using System.Collections.Generic;
using System.Data.Common;
using DashboardService.Dominio.Contexto;
using DashboardService.Infra;
using System.Linq;

namespace DashboardService.Negocio.Servico.Integracao
{
    public class ProdutoServico : BaseService<ProdutoDto>
    {
        public List<ProdutoDto> Get(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
        {
            using (var _contexto = new Contexto())
            {
                try
                {
                    // A stock sync also forces a full read, while the country and seller services
                    // only react to a first sync.
                    DataUltimaSincronizacao = primeiraSync || estoqueSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    var Produtos = new List<ProdutoDto>();

                    // The description goes through PostgreSQL's convert_to with WIN1252 and is
                    // cast back to a character type. A null dt_alter never satisfies the >=
                    // comparison in SQL, and this route does not fill those dates in first. The
                    // two-column ORDER BY keeps the OFFSET/LIMIT pages in a fixed order.
                    string sql = @"SELECT codigogrupo, codigoproduto, 
 cast(convert_to(descricaoproduto, 'WIN1252') as character varying) descricaoproduto, 
 valorcustoproduto, custoreferenciaproduto, customedioproduto,
 siglaunidadeestoque, dt_alter, estoqueminimoproduto, dt_creation, curvaabcproduto, fatorreferenciaproduto
 FROM data.produto 
 WHERE dt_alter >= @dataUltimaSincronizacao ORDER BY codigogrupo, codigoproduto 
 OFFSET @skip LIMIT @limite";

                    // Values are bound as command parameters instead of being joined into the SQL
                    // text; limite is the page size.
                    var parametros = new Dictionary<string, object>
                    {
                        { "dataUltimaSincronizacao", DataUltimaSincronizacao },
                        { "skip", skip },
                        { "limite", Constants.GetRegistro }
                    };

                    foreach (System.Data.DataRow Linha in ExecutarConsulta(sql, _contexto, parametros).Rows)
                    {
                        var Produto = new ProdutoDto();
                        // The integration id joins both codes with a hyphen, so group 3 and
                        // product 15 give "3-15". This matches the pair of columns the query
                        // orders by.
                        Produto.IntegracaoId = Convert.ToInt32(Linha["codigogrupo"]) + "-" + Convert.ToInt32(Linha["codigoproduto"]);
                        Produto.CodigoGrupo = Convert.ToInt32(Linha["codigogrupo"]).ToString();
                        Produto.CodigoProduto = Convert.ToInt32(Linha["codigoproduto"]).ToString();
                        Produto.Descricao = Linha["descricaoproduto"].ToString();
                        Produto.SiglaUnidadeMedida = Linha["siglaunidadeestoque"].ToString();
                        Produto.DataAlteracao = Convert.ToDateTime(Linha["dt_alter"]);

                        // A database null arrives as DBNull, whose ToString is empty. Each
                        // optional numeric column is therefore converted only when it holds a
                        // value; otherwise the DTO property keeps its default.
                        if (!string.IsNullOrEmpty(Linha["estoqueminimoproduto"].ToString()))
                        {
                            Produto.EstoqueMinimo = Convert.ToDecimal(Linha["estoqueminimoproduto"]);
                        }
                        Produto.DataDeCadastro = Convert.ToDateTime(Linha["dt_creation"]);

                        if (!string.IsNullOrEmpty(Linha["curvaabcproduto"].ToString()))
                        {
                            Produto.CurvaAbc = Convert.ToInt32(Linha["curvaabcproduto"]);
                        }
                        if (!string.IsNullOrEmpty(Linha["fatorreferenciaproduto"].ToString()))
                        {
                            Produto.FatorReferencia = Convert.ToDecimal(Linha["fatorreferenciaproduto"]);
                        }

                        // The three cost columns follow the same null rule, and only this route
                        // fills them in.
                        if (!string.IsNullOrEmpty(Linha["valorcustoproduto"].ToString()))
                        {
                            Produto.ValorCusto = Convert.ToDecimal(Linha["valorcustoproduto"]);
                        }
                        if (!string.IsNullOrEmpty(Linha["custoreferenciaproduto"].ToString()))
                        {
                            Produto.ValorCustoReferencia = Convert.ToDecimal(Linha["custoreferenciaproduto"]);
                        }
                        if (!string.IsNullOrEmpty(Linha["customedioproduto"].ToString()))
                        {
                            Produto.ValorCustoMedio = Convert.ToDecimal(Linha["customedioproduto"]);
                        }

                        Produtos.Add(Produto);
                    }

                    return Produtos;
                }
                catch (Exception e)
                {
                    throw new Exception("Ocorreu um erro ao recuperar os Produtos! => " + e.Message);
                }
            }
        }

        public List<ProdutoDto> Get2(DateTime DataUltimaSincronizacao, int skip, bool primeiraSync, bool estoqueSync)
        {
            using (var _contexto = new Contexto())
            {
                try
                {
                    DataUltimaSincronizacao = primeiraSync || estoqueSync ? DateTime.MinValue : DataUltimaSincronizacao;

                    #region [Todos Registro DataAlteracao = NULL]
                    // Products with no change date get the local current time and are saved before
                    // the query, so the >= filter can include them.
                    var Produtos = _contexto.Produto.Where(x => x.DataAlteracao == null).ToList();

                    if (Produtos.Count > 0)
                    {
                        foreach (var item in Produtos)
                        {
                            item.DataAlteracao = DateTime.Now;
                            _contexto.SaveChanges();
                        }
                    }
                    #endregion

                    // Uses the same order and page size as the SQL in Get. The three cost fields
                    // are not mapped on this route.
                    return _contexto.Produto
                        .Where(x => x.DataAlteracao >= DataUltimaSincronizacao)
                        .OrderBy(x => x.CodigoGrupo).ThenBy(x => x.CodigoProduto)
                        .Skip(skip)
                        .Take(Constants.GetRegistro)
                        .Select(produto =>
                        new ProdutoDto()
                        {
                            IntegracaoId = ((int)produto.CodigoGrupo) + "-" + ((int)produto.CodigoProduto),
                            CodigoGrupo = ((int)produto.CodigoGrupo).ToString(),
                            CodigoProduto = ((int)produto.CodigoProduto).ToString(),
                            Descricao = produto.Descricao,
                            SiglaUnidadeMedida = produto.SiglaUnidadeMedida,
                            DataAlteracao = produto.DataAlteracao,
                            EstoqueMinimo = produto.EstoqueMinimo,
                            DataDeCadastro = produto.DataDeCadastro,
                            CurvaAbc = produto.CurvaAbc,
                            FatorReferencia = produto.FatorReferencia,
                        }).ToList();
                }
                catch (Exception e)
                {
                    throw new Exception("Ocorreu um erro ao recuperar os Produtos! Tente alterar o PARAMETRO DescricaoProdutoWIN1252 do arquivo Dashboard_Servico.exe.config => " + e.Message);
                }
            }
        }

        /// <summary>
        /// Runs a query on the context's own database connection and loads the whole result into a
        /// DataTable. Each dictionary entry becomes a command parameter named by its key. Before
        /// the query runs, the connection is opened, or closed and reopened if it is already open.
        /// It is closed again in finally, where any error from Close is swallowed so it cannot
        /// replace the result or the query's exception. Failures are rethrown with only the
        /// original message.
        /// </summary>
        private System.Data.DataTable ExecutarConsulta(string sql, Contexto _contexto, Dictionary<string, object> parametros = null)
        {
            var data = new System.Data.DataTable();

            try
            {
                using (DbCommand command = _contexto.Database.Connection.CreateCommand())
                {
                    command.CommandText = sql;

                    if (parametros != null)
                    {
                        foreach (var parametro in parametros)
                        {
                            var dbParametro = command.CreateParameter();
                            dbParametro.ParameterName = parametro.Key;
                            dbParametro.Value = parametro.Value;
                            command.Parameters.Add(dbParametro);
                        }
                    }

                    if (_contexto.Database.Connection.State != System.Data.ConnectionState.Open)
                    {
                        _contexto.Database.Connection.Open();
                    }
                    else
                    {
                        _contexto.Database.Connection.Close();
                        _contexto.Database.Connection.Open();
                    }

                    // The command was created from the context's connection, so this check
                    // normally finds it already open.
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    DbDataReader reader = command.ExecuteReader();
                    // Load reads every row from the reader into the table, so the whole page is in
                    // memory once this returns.
                    data.Load(reader);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Ocorreu um erro na consulta! => " + e.Message);
            }
            finally
            {

                try
                {
                    _contexto.Database.Connection.Close();
                }
                catch { }
            }
            return data;
        }

    }
}
