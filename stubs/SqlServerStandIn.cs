// Stand-in for the SQL Server that holds an organization's database, which cannot run here:
// an in-memory SQLite database with the two server functions that the mapping's defaults call.
using System;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace Cyrovo.Erp.Tenant.Database;

public static class SqlServerStandIn
{
    /// <summary>
    /// Opens a new, empty in-memory database. It lives as long as the returned connection stays open.
    /// </summary>
    public static SqliteConnection Open()
    {
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        // Text in the format that EF Core's SQLite provider writes and reads for DateTime.
        connection.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture), isDeterministic: false);
        // Upper case, as EF Core's SQLite provider writes a Guid, so keys compare equal to parameters.
        connection.CreateFunction("newsequentialid", () => Guid.CreateVersion7().ToString().ToUpperInvariant(), isDeterministic: false);
        return connection;
    }
}
