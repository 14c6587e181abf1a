// Stand-in for the SQL Server provider, which can't run here: UseSqlServer hands on to EF Core's SQLite
// provider, one file per database name of the connection string, in the folder set by
// "SqlServerStub:DataFolder" (appsettings.json, or the environment variable SqlServerStub__DataFolder).
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using System;
using System.Data.Common;
using System.IO;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        private static readonly Lazy<string> DataFolder = new Lazy<string>(() =>
        {
            var configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json", optional: true)
                .AddEnvironmentVariables()
                .Build();
            var folder = Path.GetFullPath(configuration["SqlServerStub:DataFolder"] ?? "App_Data");
            Directory.CreateDirectory(folder);
            return folder;
        });

        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString,
            Action<SqliteDbContextOptionsBuilder> sqlServerOptionsAction = null)
        {
            var database = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Database"];
            return optionsBuilder.UseSqlite(new SqliteConnectionStringBuilder { DataSource = Path.Combine(DataFolder.Value, Path.GetFileName(database) + ".db") }.ConnectionString, sqlServerOptionsAction);
        }
    }
}
