/*
 * Extension methods that read a SqlDataSource's connection and return null when it is missing or
 * when reading it throws InvalidOperationException or ArgumentException. When a message service is
 * given, failures are reported in an error box. The accessor overload obtains the service from the
 * accessor, and the parameterless overload passes no service.
 */
namespace DevExpress.Xpf.DataAccess.Native {
    using DevExpress.DataAccess.Sql;
    using DevExpress.DataAccess.UI.Localization;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using DevExpress.Utils;
    using System;

    public static class SlqDataSourceConnectionValidator
    {
        public static SqlDataConnection ValidateConnection(this SqlDataSource dataSource) => 
            dataSource.ValidateConnection((IMessageBoxService) null);

        public static SqlDataConnection ValidateConnection(this SqlDataSource dataSource, IMessageBoxAccessor messageBoxAccessor)
        {
            if (messageBoxAccessor == null)
            {
                // A null accessor falls back to the overload that passes no service.
                return dataSource.ValidateConnection();
            }
            SqlDataConnection connection = null;
            // The connection is assigned inside the callback, so if the accessor never invokes it,
            // null is returned.
            messageBoxAccessor.DoWithService(dialog => connection = dataSource.ValidateConnection(dialog));
            return connection;
        }

        public static SqlDataConnection ValidateConnection(this SqlDataSource dataSource, IMessageBoxService messageBoxService)
        {
            Guard.ArgumentNotNull(dataSource, "dataSource");
            try
            {
                // A missing connection is reported with the localized missing-connection message
                // and yields null.
                if (dataSource.Connection == null)
                {
                    messageBoxService.Do(x => OnError(x, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageMissingConnection)));
                    return null;
                }
                return dataSource.Connection;
            }
            catch (InvalidOperationException e)
            {
                messageBoxService.Do(x => OnError(x, e.Message));
                return null;
            }
            catch (ArgumentException e)
            {
                messageBoxService.Do(x => OnError(x, e.Message));
                return null;
            }
        }

        private static void OnError(IMessageBoxService messageBoxService, string message)
        {
            messageBoxService.ShowMessage(message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxErrorTitle), MessageButton.OK, MessageIcon.Error);
        }
    }
}
