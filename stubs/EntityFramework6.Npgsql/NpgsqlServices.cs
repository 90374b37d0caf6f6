// Stand-in for the EntityFramework6.Npgsql package: the EF6 provider for PostgreSQL. It hands
// connections, commands and parameters on to Npgsql, and writes the SQL of the query and update
// trees that this service's queries need.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (var parametro in commandTree.Parameters)
            {
                command.Parameters.Add(NpgsqlSqlGenerator.CriarParametro(parametro.Key, parametro.Value, null));
            }
            command.CommandText = new NpgsqlSqlGenerator(command).Gerar(commandTree);
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return NpgsqlProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlProviderManifest();
        }
    }

    /// <summary>
    /// Lets the entityFramework config section turn a connection string into an Npgsql connection.
    /// </summary>
    public class NpgsqlConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new NpgsqlConnection(nameOrConnectionString);
        }
    }
}
