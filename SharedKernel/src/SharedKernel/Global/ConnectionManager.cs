/*
 * Each property reads and writes Current, which is the request's own Values once BeginRequest has
 * run in this async flow and the shared Configured before that. The two Set methods build
 * connection strings from the server and database names already stored, so those names must be set
 * first.
 */
using System.Threading;

namespace SharedKernel.Global
{
    /// <summary>
    /// The database and caller chosen by the current request's headers: each request that calls BeginRequest
    /// keeps its own values; outside a request, the ones Startup configured.
    /// </summary>
    public static class ConnectionManager
    {
        private class Values
        {
            public string dbServer, dbName, dbClientServer, AppConnectionString, PayrollConnectionString;
            public int ClientCode, ActionBy, BranchId;
        }

        private static readonly Values Configured = new Values();
        /// <summary>
        /// AsyncLocal carries the value into the awaits and tasks started after it is set, so
        /// concurrent requests keep separate values.
        /// </summary>
        private static readonly AsyncLocal<Values> RequestValues = new AsyncLocal<Values>();
        private static Values Current => RequestValues.Value ?? Configured;

        /// <summary>
        /// Starts with null names, zero codes and null connection strings; nothing is copied from
        /// Configured.
        /// </summary>
        public static void BeginRequest() => RequestValues.Value = new Values();

        public static string dbServer { get => Current.dbServer; set => Current.dbServer = value; }
        public static string dbName { get => Current.dbName; set => Current.dbName = value; }
        public static string dbClientServer { get => Current.dbClientServer; set => Current.dbClientServer = value; }
        public static int ClientCode { get => Current.ClientCode; set => Current.ClientCode = value; }
        public static int ActionBy { get => Current.ActionBy; set => Current.ActionBy = value; }
        public static int BranchId { get => Current.BranchId; set => Current.BranchId = value; }

        public static string AppConnectionString => Current.AppConnectionString;
        public static string PayrollConnectionString => Current.PayrollConnectionString;

        public static void SetAppConnectionString()
            => Current.AppConnectionString = ConnectionStringData.GetConnectionString(dbServer, dbName);

        /// <summary>
        /// Uses the client server with the same database name as the app connection string.
        /// </summary>
        public static void SetPayrollConnectionString()
            => Current.PayrollConnectionString = ConnectionStringData.GetConnectionString(dbClientServer, dbName);
    }
}
