/*
 * Builds a connection string that signs in with Windows integrated security and accepts the server
 * certificate without validating it.
 */
using System.Data.Common;

namespace SharedKernel.Global
{
    public static class ConnectionStringData
    {
        public static string GetConnectionString(string dbServer, string dbName)
            => new DbConnectionStringBuilder { ["Server"] = dbServer, ["Database"] = dbName, ["Trusted_Connection"] = true, ["TrustServerCertificate"] = true }.ConnectionString;
    }
}
