namespace SharedKernel.Global
{
    public static class ConnectionStringData
    {
        public static string GetConnectionString(string dbServer, string dbName)
            => $"Server={dbServer};Database={dbName};Trusted_Connection=True;TrustServerCertificate=True;";
    }
}
