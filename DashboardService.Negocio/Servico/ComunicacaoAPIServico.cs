/*
 * Pushes local data to the dashboard API in paged packages. IntegrarDados reads the first
 * parameter row and fills in the account id and first-sync date if they are missing. It then runs
 * the package loops in a fixed order: location, visitors, stock, sales, then products for the
 * sales and purchases just sent, and finally a completion call. Each loop asks PacoteServico for
 * page after page until a package fails Valid(), and each page goes through EnviarPacote, which
 * retries failed posts. The stored sync date moves forward only when every step finishes without
 * an exception.
 */
#region References

using DashboardService.Dominio.Contexto;
using DashboardService.Dominio.Entidade;
using DashboardService.Infra;
using DashboardService.Negocio.Dtos;
using DashboardService.Negocio.Dtos.BeldaRia;
using DashboardService.Negocio.Dtos.Pacote;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

#endregion References

namespace DashboardService.Negocio.Servico
{
    #region Public Classes

    public class ComunicacaoAPIServico
    {
        #region Private Fields

        /// <summary>
        /// One context per instance, used to read and save the parameter row throughout an
        /// IntegrarDados run.
        /// </summary>
        private readonly Contexto _contexto;
        private readonly PacoteServico _pacoteServico;

        #endregion Private Fields

        #region Public Constructors

        public ComunicacaoAPIServico()
        {
            _contexto = new Contexto();
            _pacoteServico = new PacoteServico();
        }

        #endregion Public Constructors

        #region Public Methods

        public void IntegrarDados(
            bool primeiraSync = false,
            bool estoqueSync = false)
        {
            Global.AddLog("Iniciando Integração de Dados.");

            // Only the first Parametro row is used; an empty table stops the run before anything
            // is sent.
            var parametro = _contexto.Parametro.FirstOrDefault() ??
                            throw new Exception("A base não tem parametro.");

            // The account id is looked up by CNPJ once and saved, so later runs skip this API
            // call.
            if (string.IsNullOrEmpty(parametro.DashboardContaId))
            {
                Global.AddLog("Buscando ContaId do CNPJ " + parametro.CnpjEmpresa);
                parametro.DashboardContaId = ObterContaIdByCNPJ(parametro.CnpjEmpresa);
                _contexto.SaveChanges();
            }

            // With no stored date the run becomes a first sync, whatever the caller passed, and
            // the start is set to one year and one month ago.
            if (!parametro.DashboardDataUltimaSincronizacao.HasValue)
            {
                Global.AddLog("Primeira Sincronização.");
                primeiraSync = true;
                parametro.DashboardDataUltimaSincronizacao = DateTime.Now.AddYears(-1).AddMonths(-1);
                _contexto.SaveChanges();
            }

            // The window start is moved back 1h30 so that records changed near the end of the
            // previous run are sent again; for example, a stored 10:00 gives 08:30.
            var ultimaSincronizacao = parametro.DashboardDataUltimaSincronizacao.Value.AddHours(-1).AddMinutes(-30);

            // Taken before any package is built, so changes made while this run is sending fall
            // inside the next run's window.
            var auxData = DateTime.Now;

            // Guid.Parse throws FormatException if the stored account id is not a valid GUID.
            var contaId = Guid.Parse(parametro.DashboardContaId);

            Global.AddLog($"Sincronizando dados a Partir de {ultimaSincronizacao}");

            try
            {
                // The sales step also runs the product step with the ids it collected; the
                // completion call comes only after all four.
                IntegrarPacoteLocalizacao(ultimaSincronizacao, contaId, primeiraSync, estoqueSync);
                IntegrarPacoteVisitador(ultimaSincronizacao, contaId, primeiraSync, estoqueSync);
                IntegrarPacoteEstoque(ultimaSincronizacao, contaId, primeiraSync, estoqueSync);
                IntegrarPacoteVenda(ultimaSincronizacao, contaId, primeiraSync, estoqueSync);

                ConcluirIntegracao(contaId);

                // Reached only if every package and the completion call succeeded; otherwise the
                // old date stays and the next run repeats the same window.
                parametro.DashboardDataUltimaSincronizacao = auxData;
                _contexto.SaveChanges();
            }
            catch (Exception e)
            {
                // Only the message of the original error is carried into the new exception.
                throw new Exception("Ocorreu um erro => " + e.Message);
            }
        }

        public string ObterContaIdByCNPJ(string cnpj)
        {
            // Splitting on every non-digit and joining the pieces keeps only the digits, so
            // "12.345/6-7" becomes "1234567" before it is appended to the lookup URL.
            var apenasNumeros = string.Join(string.Empty, Regex.Split(cnpj, @"[^\d]"));
            try
            {
                using (var client = ConexaoApi.GetHttpClient())
                {
                    var response = client.GetAsync(Constants.URLGetCNPJ + apenasNumeros).Result;
                    // An error status throws here, so its body is never taken for the account id;
                    // a success body is a JSON string holding the account id.
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (WebException webEx)
            {
                // The server's error body is read and logged before the exception is thrown on.
                using (var stream = webEx.Response.GetResponseStream())
                {
                    var reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                    var exceptionMessage = reader.ReadToEnd();
                    Global.AddLog("Ocorreu um erro ao Recuperar o CPNJ. Message: " + exceptionMessage);
                    throw webEx;
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Tells the API that the run is complete, sending the account id and the sync version,
        /// with up to three retries.
        /// </summary>
        private void ConcluirIntegracao(Guid contaId)
        {
            Global.AddLog("Sincronizando dados de Conclusão");
            Global.AddLog("Versão do sistema: " + Constants.VersaoSync);
            Global.AddLog("Conta: " + contaId);

            var integracaoServicoDto = new VersaoServicoDto()
            {
                ContaId = contaId,
                Versao = Constants.VersaoSync,
            };

            EnviarPacote(integracaoServicoDto, Constants.UrlIntegracaoConclusao, 3);
        }

        /// <summary>
        /// Posts the package as JSON and treats any non-success status as an error. On failure it
        /// logs the error; while attempt is above zero it waits 15 seconds and calls itself with
        /// attempt minus one, and at zero the exception goes to the caller. With attempt 3 this
        /// means up to four posts and 45 seconds of waiting before it gives up.
        /// </summary>
        private void EnviarPacote<TEntityDto>(
            TEntityDto package,
            string url,
            int attempt = 0)
            where TEntityDto : class
        {
            using (var client = ConexaoApi.GetHttpClient())
            {
                try
                {
                    var content = new StringContent(JsonConvert.SerializeObject(package), Encoding.UTF8,
                        "application/json");
                    var response = client.PostAsync(url, content).Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception($"Erro na API {response.StatusCode}: {response?.Content?.ReadAsStringAsync()?.Result ?? "Sem resultado"} {Environment.NewLine}");
                    }
                }
                catch (Exception ex)
                {
                    Global.AddLog($"ex: {ex}");
                    if (attempt > 0)
                    {
                        attempt--;
                        Thread.Sleep(TimeSpan.FromSeconds(15));
                        Global.AddLog("Ocorreu um erro durante Sincronizacao.");
                        Global.AddLog($"Tentativas restantes: {attempt}");
                        // A retry that finally fails throws out of this catch, so the error still
                        // reaches the integration loop.
                        EnviarPacote(package, url, attempt);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Sends stock packages page by page until PacoteServico returns one that fails Valid().
        /// </summary>
        private void IntegrarPacoteEstoque(
            DateTime ultimaSincronizacao,
            Guid contaID,
            bool primeiraSync,
            bool estoqueSync)
        {
            Global.AddLog("Sincronização Pacote Estoque iniciada.");

            for (var i = 0; ; i++)
            {
                // The page offset grows by one page on each pass; if GetRegistro were 500, the
                // third pass (i = 2) would skip 1000 rows.
                var skip = i * Constants.GetRegistro;

                var pacoteEstoqueDto = _pacoteServico.MontarPacoteEstoque(ultimaSincronizacao, contaID,
                    skip, primeiraSync, estoqueSync);

                // A null form list is replaced by an empty one, so Valid() and the JSON sent get a
                // list rather than null.
                if (pacoteEstoqueDto.FormasFarmaceuticasDto == null)
                {
                    pacoteEstoqueDto.FormasFarmaceuticasDto = new List<FormaFarmaceuticaDto>();
                }

                if (!pacoteEstoqueDto.Valid())
                {
                    break;
                }

                Global.AddLog($"Enviando pacote {i + 1}.");
                EnviarPacote(pacoteEstoqueDto, Constants.UrlIntegracaoEstoque, 3);
            }

            Global.AddLog("Sincronização Pacote Estoque Concluido.");
        }

        /// <summary>
        /// Uses the same paging loop for location data.
        /// </summary>
        private void IntegrarPacoteLocalizacao(
            DateTime ultimaSincronizacao,
            Guid contaID,
            bool primeiraSync,
            bool estoqueSync)
        {
            Global.AddLog("Sincronização Pacote Localização iniciada.");

            for (var i = 0; ; i++)
            {
                var skip = i * Constants.GetRegistro;

                var pacoteLocalizacaoDto = _pacoteServico.MontarPacoteLocalizacao(ultimaSincronizacao, contaID, skip,
                    primeiraSync, estoqueSync);

                if (!pacoteLocalizacaoDto.Valid())
                {
                    break;
                }

                Global.AddLog($"Enviando pacote {i + 1}.");
                EnviarPacote(pacoteLocalizacaoDto, Constants.UrlIntegracaoLocalizacao, 3);
            }

            Global.AddLog("Sincronização Pacote Localização Concluida.");
        }

        /// <summary>
        /// Pages through the items of the given sale and purchase ids; the final, invalid page
        /// always logs that there is nothing to sync, even after earlier pages were sent.
        /// </summary>
        private void IntegrarPacoteProduto(
                    List<long> vendas,
                    Guid contaID,
                    List<int> compras)
        {
            Global.AddLog("Sincronização Pacote Produto iniciada.");

            for (var i = 0; ; i++)
            {
                var skip = i * Constants.GetRegistro;

                var pacoteProdutoDto = _pacoteServico.MontarPacoteProdutos(vendas, contaID, skip, compras);

                if (!pacoteProdutoDto.Valid())
                {
                    Global.AddLog("Nenhum dado para sincronizar.");
                    break;
                }

                Global.AddLog($"Enviando pacote {i + 1}.");
                EnviarPacote(pacoteProdutoDto, Constants.UrlIntegracaoProdutos, 3);
            }

            Global.AddLog("Sincronização Pacote Produto Concluida.");
        }

        /// <summary>
        /// Sends sales pages and collects the ids of the sales and purchases sent, so that the
        /// product step can follow.
        /// </summary>
        private void IntegrarPacoteVenda(
            DateTime ultimaSincronizacao,
            Guid contaID,
            bool primeiraSync,
            bool estoqueSync)
        {
            Global.AddLog("Sincronização Pacote Venda iniciada.");

            var vendas = new List<long>();
            var compras = new List<int>();

            // An empty or missing DataInicioVendasSincronizada setting means there is no sales
            // start date; a value DateTime.Parse cannot read stops the run.
            var dataInicioConfig = ConfigurationManager.AppSettings.Get("DataInicioVendasSincronizada");
            DateTime? dataInicioVendas = string.IsNullOrEmpty(dataInicioConfig)
                ? (DateTime?)null
                : DateTime.Parse(dataInicioConfig);

            if (dataInicioVendas.HasValue && ultimaSincronizacao < dataInicioVendas.Value)
            {
                Global.AddLog("Data da Ultima Sincronização MENOR que Data de Inicio da Sincronização");
                Global.AddLog($"Bucando Vendas emitidas a partir de {dataInicioVendas:dd/MM/yyyy}");
            }

            for (var i = 0; ; i++)
            {
                var skip = i * Constants.GetRegistro;

                var pacoteVendaDto =
                    _pacoteServico.MontarPacoteVenda(ultimaSincronizacao, contaID, skip, primeiraSync, estoqueSync, dataInicioVendas);

                if (!pacoteVendaDto.Valid())
                {
                    break;
                }

                Global.AddLog($"Enviando pacote {i + 1}.");
                EnviarPacote(pacoteVendaDto, Constants.UrlIntegracaoVenda, 3);

                // Ids are gathered only from pages that were posted; a non-numeric IntegracaoId
                // makes Parse throw.
                vendas.AddRange(pacoteVendaDto.VendasDto.Select(x => long.Parse(x.IntegracaoId)));
                compras.AddRange(pacoteVendaDto.ComprasDto.Select(x => int.Parse(x.IntegracaoId)));
            }

            Global.AddLog("Sincronização Pacote Venda Concluida.");

            // Runs after the loop, so the product step covers exactly the sales and purchases sent
            // in this run.
            IntegrarPacoteProduto(vendas, contaID, compras);
        }

        private void IntegrarPacoteVisitador(
            DateTime ultimaSincronizacao,
            Guid contaID,
            bool primeiraSync,
            bool estoqueSync)
        {
            Global.AddLog("Sincronização Pacote Visitador iniciada.");

            for (var i = 0; ; i++)
            {
                var skip = i * Constants.GetRegistro;

                var pacoteVisitadorDto =
                    _pacoteServico.MontarPacoteVisitador(ultimaSincronizacao, contaID, skip, primeiraSync, estoqueSync);

                // A page with zero or one branch sends an empty branch list; branches are sent
                // only when there are two or more.
                if (pacoteVisitadorDto.FiliaisDto.Count <= 1)
                {
                    pacoteVisitadorDto.FiliaisDto = new List<FilialDto>();
                }

                if (!pacoteVisitadorDto.Valid())
                {
                    break;
                }

                Global.AddLog($"Enviando pacote {i + 1}.");
                EnviarPacote(pacoteVisitadorDto, Constants.UrlIntegracaoVisitador, 3);
            }

            Global.AddLog("Sincronização Pacote Visitador Concluida.");
        }

        #endregion Private Methods
    }

    #endregion Public Classes
}
