using System.Configuration;

namespace DashboardService.Infra
{
    public static class Constants
    {
        /// <summary>
        /// Base address for all API calls; the trailing slash lets relative paths like URLGetCNPJ
        /// append rather than replace the last segment. The appSetting UrlApi overrides it.
        /// </summary>
        public static string UrlApi => ConfigurationManager.AppSettings["UrlApi"] ?? "https://api-dashboard.example/";

        public static string UrlAtualizar => "https://atualizador.example/";

        /// <summary>
        /// Number of records per request, fixed at 100.
        /// </summary>
        public static int GetRegistro
        {
            get { return 100; }
        }

        public static string URLGetCNPJ => "conta/get-conta-cnpj/";

        /// <summary>
        /// These paths start with a slash, so against the base URI they resolve from the host root,
        /// not under any base path.
        /// </summary>
        public static string UrlIntegracaoLocalizacao => "/Integracao/Enviar-PacoteLocalizacao";

        public static string UrlIntegracaoVenda => "/Integracao/Enviar-PacoteVenda";

        public static string UrlIntegracaoVisitador => "/Integracao/Enviar-PacoteVisitador";

        public static string UrlIntegracaoProdutos => "/Integracao/Enviar-PacoteProdutos";

        public static string UrlIntegracaoEstoque => "/Integracao/Enviar-PacoteEstoque";

        public static string UrlIntegracaoConclusao => "/Integracao/Conclusao-Integracao";

        public static string UrlSync => "sync/integracao/receber-dados";

        public static string VersaoSync => "2.0";
    }
}
