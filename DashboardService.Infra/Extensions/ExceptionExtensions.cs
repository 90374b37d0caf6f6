/*
 * Formats an exception as an arrow, a newline, its message and its stack trace in brackets.
 */
using System;

namespace DashboardService.Infra.Extensions
{
    public static class ExceptionExtensions
    {
        public static string GetDetalheErro(this Exception ex)
        {
            string stackTrace = "";

            // StackTrace is null for an exception that was never thrown; the resulting
            // NullReferenceException is caught and replaced by the NO StackTrace text.
            try
            {
                stackTrace = "StackTrace -> [ " + ex.StackTrace.ToString() + "] " + Environment.NewLine;
            }
            catch (Exception)
            {
                stackTrace = "StackTrace -> [ NO StackTrace ] " + Environment.NewLine;
            }

            return " -> " + Environment.NewLine + ex.Message + stackTrace;
        }
    }
}
