/*
 * Holds the single log4net logger shared by the service and sends each message to that logger's
 * level method chosen by OpcaoLog.
 */
using log4net;
using System.Reflection;

namespace DashboardService.Infra
{
    public static class Global
    {
        /// <summary>
        /// The logger is named after the declaring type, Global, which reflection finds at type
        /// initialisation.
        /// </summary>
        public static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static ILog Log
        {
            get
            {
                return _log;
            }
        }
        /// <summary>
        /// When opcao is omitted, the message is logged as Info.
        /// </summary>
        public static void AddLog(string parMensagem, OpcaoLog opcao = OpcaoLog.Info)
        {
            switch (opcao)
            {
                case OpcaoLog.Debug:
                    Log.Debug(parMensagem);
                    break;
                case OpcaoLog.Erro:
                    Log.Error(parMensagem);
                    break;
                case OpcaoLog.Fatal:
                    Log.Fatal(parMensagem);
                    break;
                case OpcaoLog.Info:
                    Log.Info(parMensagem);
                    break;
                case OpcaoLog.Warn:
                    Log.Warn(parMensagem);
                    break;
                // Servico, ErroApi and any undefined numeric value all fall back to Info.
                default:
                    Log.Info(parMensagem);
                    break;
            }
        }
    }
}
