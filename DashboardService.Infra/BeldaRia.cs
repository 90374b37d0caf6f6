/*
 * Loads the PostgreSQL location from the INI file named by
 * ToolBoxConnectionString.ArquivoBeldaRiaINI. It writes the host, port, database name and a built
 * connection string back into that static class, so BuscarCaminhoBanco must run before
 * ConnectionStringPostgre is used. Any failure, including this method's own checks, surfaces as a
 * single MSG20013 exception that carries the cause as its inner exception.
 */
using System;
using System.IO;

namespace DashboardService.Infra
{
    public class BeldaRia
    {
        public void BuscarCaminhoBanco()
        {
            Global.AddLog("Buscar caminho banco", OpcaoLog.Info);
           
            try
            {

                if (File.Exists(ToolBoxConnectionString.ArquivoBeldaRiaINI))
                {

                    using (StreamReader arquivo = new StreamReader(ToolBoxConnectionString.ArquivoBeldaRiaINI))
                    {

                        while (arquivo.EndOfStream == false)
                        {
                            string linha = arquivo.ReadLine();

                            // Contains matches HOST= anywhere in the line, and every matching line
                            // overwrites the earlier values, so the last match wins.
                            if (linha.Contains("HOST="))
                            {
                                string host = linha.Trim();
                                string[] dirHost = host.Split('=')[1].Split('/');
                                string dataBaseName = host.Split('/')[1];
                                string[] hostBanco = dirHost[0].Split(':');

                                ToolBoxConnectionString.DataBaseName = dataBaseName;
                                ToolBoxConnectionString.HostBanco = hostBanco[0];
                                ToolBoxConnectionString.PortaBanco = Convert.ToInt32(hostBanco[1]);
                                ToolBoxConnectionString.ConnectionStringPostgre = string.Format("Server={0};Port={1};Database={2};User Id={3};Password={4}",
                                ToolBoxConnectionString.HostBanco, ToolBoxConnectionString.PortaBanco, ToolBoxConnectionString.DataBaseName, ToolBoxConnectionString.Usuario, ToolBoxConnectionString.Password);
                            }
                        }
                    }

                    // Checked only after the whole file has been read; an empty HostBanco here
                    // means no HOST= line set it.
                    if (string.IsNullOrWhiteSpace(ToolBoxConnectionString.HostBanco))
                    {
                        throw new Exception(string.Format("MSG20011: A linha conforme exemplo: HOST=127.0.0.1:5432/beldaria não foi localizado neste arquivo de configuração.", ToolBoxConnectionString.ArquivoBeldaRiaINI));
                    }
                }
                else
                    throw new Exception(string.Format("MSG20012: Verifique se o BeldaRia encontra-se instalado corretamente. Não foi encontrado o arquivo de configuração do banco de dados: {0}", ToolBoxConnectionString.ArquivoBeldaRiaINI));

            }
            catch (Exception ex)
            {
                // Wraps the two MSG errors thrown above as well as parse failures, keeping the
                // original exception as InnerException.
                throw new Exception(string.Format("MSG20013: Erro ao ler caminho do banco de dados no arquivo: {0}", ToolBoxConnectionString.ArquivoBeldaRiaINI), ex);
            }
            
            // These logs run only when parsing succeeded.
            Global.AddLog("Database: " + ToolBoxConnectionString.DataBaseName, OpcaoLog.Info);
            Global.AddLog("Host: " + ToolBoxConnectionString.HostBanco, OpcaoLog.Info);
            Global.AddLog("Porta: " + ToolBoxConnectionString.PortaBanco.ToString(), OpcaoLog.Info);
        }
    }
}
