/*
 * Log categories numbered 1 to 7; Global.AddLog writes Servico and ErroApi as Info.
 */
namespace DashboardService.Infra
{
    public enum OpcaoLog : short
    {
        Debug = 1,
        Erro,
        Fatal,
        Info,
        Warn,
        Servico,
        ErroApi
    }
}
