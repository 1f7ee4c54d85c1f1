using System;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace Cyrovo.Erp.Tenant.Database.Tests;

/// <summary>
/// One test's database on the SQL Server stand-in, with its schema created from the model.
/// </summary>
public abstract class StandInDatabase : IDisposable
{
    private readonly SqliteConnection connection = SqlServerStandIn.Open();

    protected StandInDatabase()
    {
        using var db = NewContext();
        db.Database.EnsureCreated();
    }

    protected TenantDbContext NewContext() =>
        new(new DbContextOptionsBuilder<TenantDbContext>().UseSqlite(connection).Options);

    /// <summary>Inserts the rows in a context of their own, as a separate request would.</summary>
    protected void Add(params object[] rows) => Change(db => db.AddRange(rows));

    /// <summary>Saves a change to rows that a context of its own loads.</summary>
    protected void Change(Action<TenantDbContext> change)
    {
        using var db = NewContext();
        change(db);
        db.SaveChanges();
    }

    public void Dispose() => connection.Dispose();
}
