// A caller's part: registers the context through dependency injection on the SQL Server stand-in,
// stores one payment term and a customer for each "code name" pair given, and prints what is stored.
using System;
using System.Linq;
using Cyrovo.Erp.Tenant.Database;
using Cyrovo.Erp.Tenant.Database.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

if (args.Length % 2 != 0)
{
    Console.Error.WriteLine("usage: TenantDatabaseExample code name [code name ...]");
    return 2;
}

using var connection = SqlServerStandIn.Open();
using var services = new ServiceCollection()
    .AddDbContext<TenantDbContext>(o => o.UseSqlite(connection))
    .BuildServiceProvider();

using (var scope = services.CreateScope())
{
    var db = scope.ServiceProvider.GetRequiredService<TenantDbContext>();
    // Stands in for the organization's existing database.
    db.Database.EnsureCreated();
    var term = new PaymentTerm { Code = "N30", Name = "Net 30 days", DueDays = 30, Sort = 1 };
    db.PaymentTerm.Add(term);
    db.SaveChanges();
    for (var i = 0; i < args.Length; i += 2)
    {
        db.Customer.Add(new Customer { CustomerCode = args[i], CustomerName = args[i + 1], PaymentTerm = term });
        try
        {
            db.SaveChanges();
        }
        catch (DbUpdateException e)
        {
            Console.Error.WriteLine($"Customer {args[i]} refused: {e.InnerException?.Message ?? e.Message}");
            return 1;
        }
    }
}

using (var scope = services.CreateScope())
{
    var db = scope.ServiceProvider.GetRequiredService<TenantDbContext>();
    foreach (var customer in db.Customer.Include(c => c.PaymentTerm).OrderBy(c => c.CreateTime))
    {
        Console.WriteLine($"{customer.CustomerId} {customer.CreateTime:yyyy-MM-dd HH:mm:ss} {customer.CustomerCode} {customer.CustomerName} {customer.PaymentTerm.Code}");
    }
}

return 0;
