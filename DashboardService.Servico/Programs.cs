/*
 * Runs as a Windows service that repeatedly triggers a data integration job. OnStart configures
 * logging and starts a timer whose callback, Iniciar, calls BeldaRia.BuscarCaminhoBanco and then
 * ComunicacaoAPIServico.IntegrarDados. The _executar flag is shared between OnStart and the timer
 * callbacks, and it lets a tick skip the work while an earlier run is still going. OnStop disposes
 * the timer so that no further ticks are scheduled.
 */
using log4net.Config;
using System;
using System.ServiceProcess;
using System.Threading;
using DashboardService.Infra;
using DashboardService.Negocio.Servico;

namespace DashboardService.Servico
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new DashboardServico() });
        }   
    }

    class DashboardServico : ServiceBase
    {
        private Timer timerProcesso;
        /// <summary>
        /// Volatile because OnStart sets it and timer callbacks on pool threads read and write it.
        /// </summary>
        private volatile bool _executar;
        private System.ComponentModel.IContainer components;

        public DashboardServico()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                XmlConfigurator.Configure();
                Infra.Global.AddLog("Vai INICIAR", OpcaoLog.Servico);
                _executar = true;
                // The first tick comes after 15 s (15 * 1000 ms) and then every 600,000 ms, or 10
                // minutes. Ticks run on thread-pool threads, so a slow run can overlap the next
                // tick.
                timerProcesso = new Timer((o) => Iniciar(), null, 15 * 1000, 60 * 1000 * 10);
            }
            catch (Exception ex)
            {
                // Startup errors are only logged, and OnStart still returns normally.
                Infra.Global.AddLog(ex.Message, OpcaoLog.Servico);
                Infra.Global.AddLog(ex.StackTrace, OpcaoLog.Servico);
            }
        }

        private void Iniciar()
        {
            if(_executar)
            {
                try
                {
                    // Cleared before the work starts, so an overlapping tick goes to the abort log
                    // below.
                    _executar = false;
                    Infra.Global.AddLog("Antes de Iniciar", OpcaoLog.Servico);
                    Infra.Global.AddLog($"Versão Sync: {Infra.Constants.VersaoSync}", OpcaoLog.Servico);
                    var farma = new BeldaRia();
                    farma.BuscarCaminhoBanco();
                    var servico = new ComunicacaoAPIServico();
                    servico.IntegrarDados(false, false);
                }
                catch (Exception ex)
                {
                    Infra.Global.AddLog(ex.Message, OpcaoLog.Servico);
                    Infra.Global.AddLog(ex.StackTrace, OpcaoLog.Servico);
                }
                finally
                {
                    // Reset in finally so that an exception in the job does not block every later
                    // tick.
                    _executar = true;
                }
                return;
            }

            Infra.Global.AddLog("Proc abortada devido processo anterior nao terminado.", OpcaoLog.Servico);
        }

        protected override void OnStop()
        {
            // The null check covers the case where OnStart failed before it created the timer.
            timerProcesso?.Dispose();
            Infra.Global.AddLog("Serviço parado", OpcaoLog.Servico);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "ServicoDashboard";
        }
    }
}
