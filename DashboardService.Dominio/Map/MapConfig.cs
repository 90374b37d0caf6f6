/*
 * Gathers the entity maps into the model: Register adds a new instance of each mapping class to
 * the configuration registrar that a DbModelBuilder exposes. That call has to happen while the
 * model is being built, before the first query.
 */
using System.Data.Entity;
using DashboardService.Dominio.Entidade;

namespace DashboardService.Dominio.Map
{
    public class MapConfig
    {
        /// <summary>
        /// The registrar is used only through Add, and each map class is added once, as a new
        /// instance, in every call.
        /// </summary>
        public static void Register(System.Data.Entity.ModelConfiguration.Configuration.ConfigurationRegistrar configurations)
        {
            // The map classes added here are the ones Register applies. A map class that exists
            // but is left off this list is not applied by this method, and its entity falls back
            // to Entity Framework's conventions unless it is added elsewhere.
            configurations.Add(new BairroMap());
            configurations.Add(new CidadeMap());
            configurations.Add(new EstadoMap());
            configurations.Add(new PaisMap());
            configurations.Add(new FilialMap());
            configurations.Add(new ClienteMap());
            configurations.Add(new FormulaVendaMap());
            configurations.Add(new ItemVendaMap());
            configurations.Add(new VendaMap());
            configurations.Add(new MedicoMap());
            configurations.Add(new VendedorMap());
            configurations.Add(new VisitadorMap());
            configurations.Add(new ParametroMap());
            configurations.Add(new FormaFarmaceuticaMap());
            configurations.Add(new ItemFormulaVendaMap());
            configurations.Add(new MovimentoProdutoMap());
            configurations.Add(new ProdutoMap());
            configurations.Add(new UnidadeMedidaMap());
            configurations.Add(new GrupoProdutoMap());
            configurations.Add(new CompraMap());
            configurations.Add(new ItemCompraMap());
            configurations.Add(new NotaFiscalEntradaMap());
            configurations.Add(new ItemNotaFiscalEntradaMap());
        }

        public static void RegisterFKs(DbModelBuilder modelBuilder)
        {
        }
    }
}
