/*
 * Checks that a TenantDbContext taken from a dependency injection container saves a customer in
 * one scope and reads it back in another. Each scope resolves its own context, so the read in the
 * second scope comes from the database, not from the first context's tracked object.
 */
using System;
using System.Linq;
using Cyrovo.Erp.Tenant.Database.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Cyrovo.Erp.Tenant.Database.Tests;

public class DependencyInjectionTests
{
    [Fact]
    public void Context_from_dependency_injection_saves_in_one_scope_and_reads_in_another()
    {
        // The in-memory database lives only while this connection is open, so both scopes share it
        // through this connection.
        using var connection = SqlServerStandIn.Open();
        using var services = new ServiceCollection()
            .AddDbContext<TenantDbContext>(o => o.UseSqlite(connection))
            .BuildServiceProvider();
        // DateTime.Now, not UtcNow, because SqlServerStandIn's time function returns local time;
        // taken before the save so CreateTime can be bounded.
        var before = DateTime.Now;
        var customer = new Customer { CustomerCode = "C001", CustomerName = "Acme Ltd" };
        using (var scope = services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<TenantDbContext>();
            db.Database.EnsureCreated();
            db.Customer.Add(customer);
            db.SaveChanges();
        }

        using (var scope = services.CreateScope())
        {
            var stored = scope.ServiceProvider.GetRequiredService<TenantDbContext>().Customer.Single();
            Assert.NotEqual(Guid.Empty, stored.CustomerId);
            // The key the store generated is written back into the tracked customer on save, so it
            // matches the row read back.
            Assert.Equal(customer.CustomerId, stored.CustomerId);
            Assert.InRange(stored.CreateTime, before, DateTime.Now);
            Assert.Equal("Acme Ltd", stored.CustomerName);
        }
    }
}
