/*
 * Gives the integration services a shared Dispose that only records that the instance was
 * disposed; subclasses can override Dispose(bool) to add their own cleanup.
 */
#region References

using DashboardService.Negocio.Dtos.Abstract;
using System;

#endregion

namespace DashboardService.Negocio.Servico
{
    public abstract class BaseService<TEntity> : IDisposable where TEntity : AbstractIntegracaoDto
    {
        #region Private Fields

        private bool disposedValue;

        #endregion Private Fields

        #region Protected Methods

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        #endregion Protected Methods

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion Public Methods
    }
}
