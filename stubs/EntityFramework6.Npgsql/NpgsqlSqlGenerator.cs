// Stand-in for the EntityFramework6.Npgsql package: writes PostgreSQL for the query and update
// command trees that EF6 hands the provider. Every relational node becomes a sub-select aliased
// by its binding variable, and every constant becomes a parameter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace Npgsql
{
    internal class NpgsqlSqlGenerator
    {
        private readonly NpgsqlCommand _command;
        private readonly Dictionary<string, string> _variaveisGrupo = new Dictionary<string, string>();
        private int _alias;

        public NpgsqlSqlGenerator(NpgsqlCommand command)
        {
            _command = command;
        }

        /// <summary>
        /// Only six primitive kinds map here and the rest, such as Double, Guid or Binary, throw,
        /// while the package's generator maps them to PostgreSQL types.
        /// </summary>
        public static string NomeTipo(PrimitiveTypeKind tipo)
        {
            switch (tipo)
            {
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.Int32: return "integer";
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                default: throw new NotSupportedException("Tipo não suportado: " + tipo);
            }
        }

        public static NpgsqlParameter CriarParametro(string nome, TypeUsage tipo, object valor)
        {
            var parametro = new NpgsqlParameter { ParameterName = nome, Value = valor ?? DBNull.Value };
            switch (((PrimitiveType)tipo.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int64: parametro.DbType = DbType.Int64; break;
                case PrimitiveTypeKind.Int32: parametro.DbType = DbType.Int32; break;
                case PrimitiveTypeKind.Boolean: parametro.DbType = DbType.Boolean; break;
                case PrimitiveTypeKind.Decimal: parametro.DbType = DbType.Decimal; break;
                case PrimitiveTypeKind.String: parametro.DbType = DbType.String; break;
                case PrimitiveTypeKind.DateTime: parametro.DbType = DbType.DateTime; break;
            }
            return parametro;
        }

        public string Gerar(DbCommandTree arvore)
        {
            if (arvore is DbQueryCommandTree consulta)
            {
                return Consulta(consulta.Query);
            }

            // SaveChanges only updates here: nothing inserts or deletes.
            var atualizacao = arvore as DbUpdateCommandTree;
            // Insert and delete trees, and updates that return store-generated columns, throw in
            // this stub, though the package's generator writes SQL for all of them; SaveChanges
            // works here only for plain updates.
            if (atualizacao == null || atualizacao.Returning != null)
            {
                throw new NotSupportedException("Comando não suportado: " + arvore.CommandTreeKind);
            }

            var colunas = atualizacao.SetClauses.Cast<DbSetClause>()
                .Select(c => Nome(((DbPropertyExpression)c.Property).Property.Name) + " = " + Expressao(c.Value));
            return "UPDATE " + Tabela((DbScanExpression)atualizacao.Target.Expression) + " AS " + Nome(atualizacao.Target.VariableName)
                + " SET " + string.Join(", ", colunas) + " WHERE " + Expressao(atualizacao.Predicate);
        }

        private string Consulta(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + Tabela((DbScanExpression)e);
                case DbExpressionKind.Filter:
                    var filtro = (DbFilterExpression)e;
                    return "SELECT * FROM " + Origem(filtro.Input) + " WHERE " + Expressao(filtro.Predicate);
                case DbExpressionKind.Project:
                    var projecao = (DbProjectExpression)e;
                    return "SELECT " + Colunas(projecao.Projection) + " FROM " + Origem(projecao.Input);
                case DbExpressionKind.Sort:
                    var ordem = (DbSortExpression)e;
                    return "SELECT * FROM " + Origem(ordem.Input) + " ORDER BY " + Ordem(ordem.SortOrder);
                case DbExpressionKind.Skip:
                    var salto = (DbSkipExpression)e;
                    return "SELECT * FROM " + Origem(salto.Input) + " ORDER BY " + Ordem(salto.SortOrder) + " OFFSET " + Expressao(salto.Count);
                case DbExpressionKind.Limit:
                    // A limit over a sort or a skip joins its ORDER BY, so the page keeps that order.
                    var limite = (DbLimitExpression)e;
                    var interna = limite.Argument.ExpressionKind == DbExpressionKind.Sort || limite.Argument.ExpressionKind == DbExpressionKind.Skip
                        ? Consulta(limite.Argument)
                        : "SELECT * FROM (" + Consulta(limite.Argument) + ") AS " + Nome("L" + ++_alias);
                    return interna + " LIMIT " + Expressao(limite.Limit);
                case DbExpressionKind.GroupBy:
                    return Agrupamento((DbGroupByExpression)e);
                case DbExpressionKind.NewInstance:
                    // A literal collection, such as the one EF makes of a filter that can never match.
                    return string.Join(" UNION ALL ", ((DbNewInstanceExpression)e).Arguments.Select(a => "SELECT " + Colunas(a)));
                default:
                    // Any other node kind, such as a join, apply, union, distinct or element,
                    // throws here; the package's generator writes SQL for these.
                    throw new NotSupportedException("Expressão não suportada: " + e.ExpressionKind);
            }
        }

        private string Agrupamento(DbGroupByExpression grupo)
        {
            // Keys read the input variable and aggregates the group variable: both name the same rows.
            _variaveisGrupo[grupo.Input.GroupVariableName] = grupo.Input.VariableName;
            var linha = (RowType)((CollectionType)grupo.ResultType.EdmType).TypeUsage.EdmType;
            var chaves = grupo.Keys.Select(Expressao).ToList();
            var agregados = grupo.Aggregates.Cast<DbFunctionAggregate>().Select(a =>
                "CAST(" + a.Function.Name.ToUpperInvariant() + "(" + (a.Distinct ? "DISTINCT " : "") + Expressao(a.Arguments[0]) + ") AS " + Tipo(a.ResultType) + ")");
            var colunas = chaves.Concat(agregados).Select((c, i) => c + " AS " + Nome(linha.Properties[i].Name));
            return "SELECT " + string.Join(", ", colunas) + " FROM " + Origem(grupo.Input.Expression, grupo.Input.VariableName)
                + (chaves.Count > 0 ? " GROUP BY " + string.Join(", ", chaves) : "");
        }

        private string Origem(DbExpressionBinding binding)
        {
            return Origem(binding.Expression, binding.VariableName);
        }

        private string Origem(DbExpression expressao, string variavel)
        {
            var origem = expressao is DbScanExpression scan ? Tabela(scan) : "(" + Consulta(expressao) + ")";
            return origem + " AS " + Nome(variavel);
        }

        private string Colunas(DbExpression projecao)
        {
            if (projecao is DbNewInstanceExpression nova && nova.ResultType.EdmType is RowType linha)
            {
                return string.Join(", ", nova.Arguments.Select((a, i) => Expressao(a) + " AS " + Nome(linha.Properties[i].Name)));
            }
            return Expressao(projecao) + " AS " + Nome("C1");
        }

        private string Ordem(IEnumerable<DbSortClause> chaves)
        {
            return string.Join(", ", chaves.Select(c => Expressao(c.Expression) + (c.Ascending ? " ASC" : " DESC")));
        }

        private string Expressao(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    var nome = "c" + _command.Parameters.Count;
                    _command.Parameters.Add(CriarParametro(nome, e.ResultType, ((DbConstantExpression)e).Value));
                    return "@" + nome;
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + Tipo(e.ResultType) + ")";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.VariableReference:
                    // A variable over single values names the one column that Colunas gives them.
                    var variavel = ((DbVariableReferenceExpression)e).VariableName;
                    variavel = Nome(_variaveisGrupo.TryGetValue(variavel, out var entrada) ? entrada : variavel);
                    return e.ResultType.EdmType is PrimitiveType ? variavel + "." + Nome("C1") : variavel;
                case DbExpressionKind.Property:
                    var propriedade = (DbPropertyExpression)e;
                    return Expressao(propriedade.Instance) + "." + Nome(propriedade.Property.Name);
                case DbExpressionKind.Equals: return Binaria(e, " = ");
                case DbExpressionKind.NotEquals: return Binaria(e, " <> ");
                case DbExpressionKind.GreaterThan: return Binaria(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binaria(e, " >= ");
                case DbExpressionKind.LessThan: return Binaria(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binaria(e, " <= ");
                case DbExpressionKind.And: return Binaria(e, " AND ");
                case DbExpressionKind.Or: return Binaria(e, " OR ");
                case DbExpressionKind.Plus: return Binaria(e, " + ");
                case DbExpressionKind.Minus: return Binaria(e, " - ");
                case DbExpressionKind.Not:
                    return "(NOT " + Expressao(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Expressao(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Cast:
                    return "CAST(" + Expressao(((DbCastExpression)e).Argument) + " AS " + Tipo(e.ResultType) + ")";
                case DbExpressionKind.Case:
                    var caso = (DbCaseExpression)e;
                    var quandos = caso.When.Select((w, i) => " WHEN " + Expressao(w) + " THEN " + Expressao(caso.Then[i]));
                    return "(CASE" + string.Concat(quandos) + " ELSE " + Expressao(caso.Else) + " END)";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Consulta(((DbIsEmptyExpression)e).Argument) + "))";
                case DbExpressionKind.In:
                    // A list of constants goes as one array parameter, so its length is not bound by
                    // PostgreSQL's limit on the number of parameters.
                    var dentro = (DbInExpression)e;
                    if (dentro.List.All(i => i is DbConstantExpression))
                    {
                        var valores = dentro.List.Select(i => ((DbConstantExpression)i).Value).ToList();
                        var lista = Array.CreateInstance(valores[0].GetType(), valores.Count);
                        for (var i = 0; i < valores.Count; i++) lista.SetValue(valores[i], i);
                        var nomeLista = "c" + _command.Parameters.Count;
                        _command.Parameters.Add(new NpgsqlParameter(nomeLista, lista));
                        return "(" + Expressao(dentro.Item) + " = ANY(@" + nomeLista + "))";
                    }
                    return "(" + Expressao(dentro.Item) + " IN (" + string.Join(", ", dentro.List.Select(Expressao)) + "))";
                case DbExpressionKind.Function:
                    return Funcao((DbFunctionExpression)e);
                default:
                    // Multiply, divide, modulo, LIKE and the other kinds not listed throw here,
                    // unlike in the package's generator.
                    throw new NotSupportedException("Expressão não suportada: " + e.ExpressionKind);
            }
        }

        private string Funcao(DbFunctionExpression funcao)
        {
            var argumentos = funcao.Arguments.Select(Expressao).ToList();
            switch (funcao.Function.NamespaceName + "." + funcao.Function.Name)
            {
                case "Edm.Concat": return "(" + argumentos[0] + " || " + argumentos[1] + ")";
                case "Edm.CurrentDateTime": return "LOCALTIMESTAMP";
                // Only Edm.Concat and Edm.CurrentDateTime are written; the package's generator
                // also maps other canonical functions, such as string, date and math ones, which
                // throw here.
                default: throw new NotSupportedException("Função não suportada: " + funcao.Function.FullName);
            }
        }

        private string Binaria(DbExpression e, string operador)
        {
            var binaria = (DbBinaryExpression)e;
            return "(" + Expressao(binaria.Left) + operador + Expressao(binaria.Right) + ")";
        }

        private static string Tabela(DbScanExpression scan)
        {
            var conjunto = scan.Target;
            return Nome(conjunto.Schema) + "." + Nome(conjunto.Table ?? conjunto.Name);
        }

        private static string Tipo(TypeUsage tipo)
        {
            return NomeTipo(((PrimitiveType)tipo.EdmType).PrimitiveTypeKind);
        }

        private static string Nome(string nome)
        {
            return "\"" + nome.Replace("\"", "\"\"") + "\"";
        }
    }
}
