/*
 * Builds the context for SQL Server and checks the create script it renders against the schema:
 * store defaults, a unique index filtered by IsDelete, a foreign key, a decimal precision and a
 * table description. GenerateCreateScript only renders SQL, so no server needs to run.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Cyrovo.Erp.Tenant.Database.Tests;

public class SchemaScriptTests
{
    [Fact]
    public void Create_script_describes_the_existing_sql_server_schema()
    {
        // The connection string is never opened here; rendering the script needs only the SQL
        // Server provider.
        var options = new DbContextOptionsBuilder<TenantDbContext>()
            .UseSqlServer("Server=localhost;Database=Tenant;Integrated Security=true")
            .Options;
        using var db = new TenantDbContext(options);

        var script = db.Database.GenerateCreateScript();

        Assert.Contains("[IsActive] bit NOT NULL CONSTRAINT [DF_Customer_IsActive] DEFAULT CAST(1 AS bit)", script);
        Assert.Contains("[CustomerId] uniqueidentifier NOT NULL CONSTRAINT [DF_Customer_CustomerId] DEFAULT ((newsequentialid()))", script);
        Assert.Contains("CREATE UNIQUE INDEX [UX_Customer_CustomerCode] ON [Customer] ([CustomerCode]) WHERE ([IsDelete]=(0));", script);
        Assert.Contains("CONSTRAINT [FK_Product_Unit] FOREIGN KEY ([UnitId]) REFERENCES [Unit] ([UnitId])", script);
        Assert.Contains("[TaxRate] decimal(9,4) NOT NULL", script);
        // A regex, because the generated variable names for the description and schema may carry
        // numeric suffixes.
        Assert.Matches(@"= N'客戶';\s+EXEC sp_addextendedproperty 'MS_Description', @description\d*, 'SCHEMA', @defaultSchema\d*, 'TABLE', N'Customer';", script);
    }
}
