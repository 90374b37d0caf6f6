using System.Configuration;

namespace DashboardService.Infra
{
    public static class ToolBoxConnectionString
    {
        /// <summary>
        /// Read once at type initialisation; a missing ArquivoBeldaRiaINI key throws
        /// TypeInitializationException on first use of this class.
        /// </summary>
        private static readonly string _arquivoBeldaRiaINI = new AppSettingsReader().GetValue("ArquivoBeldaRiaINI", typeof(string)).ToString();

        /// <summary>
        /// Runs while DataBaseName is still null, so it holds an empty database name and literal
        /// {0}/{1} until BuscarCaminhoBanco overwrites it.
        /// </summary>
        private static string _connectionStringPostgre = "Server={0};Port={1};Database=" + DataBaseName + ";User Id=" + Usuario + ";Password=" + Password + "";

        public static string ArquivoBeldaRiaINI
        {
            get { return _arquivoBeldaRiaINI; }
        }

        public static string ConnectionStringPostgre
        {
            get { return _connectionStringPostgre; }
            set { _connectionStringPostgre = value; }
        }

        /// <summary>
        /// Set only by BeldaRia.BuscarCaminhoBanco; null until that runs.
        /// </summary>
        public static string DataBaseName { get; set; }

        public static string HostBanco { get; set; }

        public static int PortaBanco { get; set; }

        public static string Password
        {
            get
            {
                return "YOUR_DB_PASSWORD";
            }
        }

        public static string Usuario
        {
            get
            {
                return "sistema";
            }
        }
    }
}
