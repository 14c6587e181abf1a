namespace SharedKernel.Global
{
    /// <summary>The database and caller chosen by the current request's headers.</summary>
    public static class ConnectionManager
    {
        public static string dbServer;
        public static string dbName;
        public static string dbClientServer;
        public static int ClientCode;
        public static int ActionBy;
        public static int BranchId;

        public static string AppConnectionString { get; private set; }
        public static string PayrollConnectionString { get; private set; }

        public static void SetAppConnectionString()
            => AppConnectionString = ConnectionStringData.GetConnectionString(dbServer, dbName);

        public static void SetPayrollConnectionString()
            => PayrollConnectionString = ConnectionStringData.GetConnectionString(dbClientServer, dbName);
    }
}
