/*
 * EF6 context that reads the listed entity sets from PostgreSQL through the connection string in
 * ToolBoxConnectionString.ConnectionStringPostgre. The static constructor switches off database
 * initialization before any instance exists. The model is built from MapConfig's registrations the
 * first time a context is used.
 */
using System.Data.Entity;
using DashboardService.Dominio.Entidade;
using DashboardService.Dominio.Map;
using DashboardService.Infra;

namespace DashboardService.Dominio.Contexto
{
    /// <summary>
    /// Context over the pharmacy system's database. The database belongs to that system, so no
    /// initializer creates or migrates it.
    /// </summary>
    public class Contexto : DbContext
    {
        /// <summary>
        /// A static constructor runs once, before the first Contexto is made, so the null
        /// initializer is in place before EF6 would fall back to its default one, which can create
        /// the database on first use.
        /// </summary>
        static Contexto()
        {
            Database.SetInitializer<Contexto>(null);
        }

        /// <summary>
        /// Each new Contexto reads the connection string at construction and hands it to DbContext
        /// as the name or connection string.
        /// </summary>
        public Contexto() : base(ToolBoxConnectionString.ConnectionStringPostgre)
        {
        }

        public DbSet<Bairro> Bairro { get; set; }
        public DbSet<Cidade> Cidade { get; set; }
        public DbSet<Cliente> Cliente { get; set; }
        public DbSet<Estado> Estado { get; set; }
        public DbSet<Pais> Pais { get; set; }
        public DbSet<Filial> Filial { get; set; }
        public DbSet<FormaFarmaceutica> FormaFarmaceutica { get; set; }
        public DbSet<FormulaVenda> FormulaVenda { get; set; }
        public DbSet<GrupoProduto> GrupoProduto { get; set; }
        public DbSet<ItemFormulaVenda> ItemFormulaVenda { get; set; }
        public DbSet<ItemNotaFiscalEntrada> ItemNotaFiscalEntrada { get; set; }
        public DbSet<ItemVenda> ItemVenda { get; set; }
        public DbSet<Medico> Medico { get; set; }
        public DbSet<MovimentoProduto> MovimentoProduto { get; set; }
        public DbSet<NotaFiscalEntrada> NotaFiscalEntrada { get; set; }
        public DbSet<Parametro> Parametro { get; set; }
        public DbSet<Produto> Produto { get; set; }
        public DbSet<UnidadeMedida> UnidadeMedida { get; set; }
        public DbSet<Venda> Venda { get; set; }
        public DbSet<Vendedor> Vendedor { get; set; }
        public DbSet<Visitador> Visitador { get; set; }

        /// <summary>
        /// EF6 calls this once per context type and caches the model. Register takes the
        /// configuration registrar and runs before RegisterFKs, which gets the whole builder.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            MapConfig.Register(modelBuilder.Configurations);
            MapConfig.RegisterFKs(modelBuilder);
        }
    }
}
