/*
 * Exercises the tenant model on an SQLite database opened through SqlServerStandIn, one fresh
 * database per test via StandInDatabase. Each test inserts rows with Add, which saves them in a
 * context of its own, then reads them in a new context from NewContext, so values come from the
 * store and not from tracked objects. Store behavior is checked throughout: generated keys and
 * times, defaults for unset values, codes unique among rows with IsDelete false, and foreign keys
 * that refuse deletes. Every refused save surfaces as a DbUpdateException.
 */
using System;
using System.Linq;
using Cyrovo.Erp.Tenant.Database.Models;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Cyrovo.Erp.Tenant.Database.Tests;

/// <summary>
/// xUnit creates a new instance for every test, so the base constructor gives each test an empty
/// database and Dispose closes it.
/// </summary>
public class TenantDataTests : StandInDatabase
{
    [Fact]
    public void Customer_reads_back_with_term_and_contacts_and_its_code_is_unique_among_live_rows()
    {
        var customer = new Customer { CustomerCode = "C001", CustomerName = "Acme Ltd" };
        // The term and both contacts are new as well, so saving the customer inserts all four rows
        // in one SaveChanges.
        customer.PaymentTerm = new PaymentTerm { Code = "N30", Name = "Net 30", DueDays = 30 };
        customer.CustomerContact.Add(new CustomerContact { ContactName = "Ann", IsPrimary = true });
        customer.CustomerContact.Add(new CustomerContact { ContactName = "Bob" });
        Add(customer);

        using (var db = NewContext())
        {
            var stored = db.Customer.Include(c => c.PaymentTerm).Include(c => c.CustomerContact).Single();
            Assert.NotEqual(Guid.Empty, stored.CustomerId);
            // CreateTime was never set, so a non-default value shows the store filled it.
            Assert.NotEqual(default, stored.CreateTime);
            Assert.Equal("N30", stored.PaymentTerm.Code);
            // Sorted before comparing because the query sets no order for the included contacts.
            Assert.Equal(["Ann", "Bob"], stored.CustomerContact.Select(c => c.ContactName).Order());
        }

        // A second live row with C001 breaks the filtered unique index; the failed context is
        // disposed, so nothing stays pending.
        Assert.Throws<DbUpdateException>(() => Add(new Customer { CustomerCode = "C001" }));
        // Flagging the first row as deleted takes it out of the index filter, so adding C001 again
        // on the next line succeeds.
        Change(db => db.Customer.Find(customer.CustomerId).IsDelete = true);
        Add(new Customer { CustomerCode = "C001" });
        // Removing the customer outright must still fail; only the soft delete frees its code.
        Assert.Throws<DbUpdateException>(() => Change(db => db.Remove(db.Customer.Find(customer.CustomerId))));
    }

    [Fact]
    public void Supplier_reads_back_with_term_and_contact_and_its_code_is_unique_among_live_rows()
    {
        var supplier = new Supplier { SupplierCode = "S001", SupplierName = "Parts Co" };
        supplier.PaymentTerm = new PaymentTerm { Code = "N60", Name = "Net 60", DueDays = 60 };
        supplier.SupplierContact.Add(new SupplierContact { ContactName = "Cy" });
        Add(supplier);

        using (var db = NewContext())
        {
            var stored = db.Supplier.Include(s => s.PaymentTerm).Include(s => s.SupplierContact).Single();
            Assert.Equal("N60", stored.PaymentTerm.Code);
            // Assert.Single also fails the test if the supplier has other than exactly one
            // contact.
            Assert.Equal("Cy", Assert.Single(stored.SupplierContact).ContactName);
        }

        // Same rule as for customer codes: a duplicate is refused only while the first row's
        // IsDelete is false.
        Assert.Throws<DbUpdateException>(() => Add(new Supplier { SupplierCode = "S001" }));
        Change(db => db.Supplier.Find(supplier.SupplierId).IsDelete = true);
        Add(new Supplier { SupplierCode = "S001" });
    }

    [Fact]
    public void Products_share_barcodes_and_keep_their_unit_and_tax_type_from_deletion()
    {
        var unit = new Unit { Code = "PCS", Name = "Piece" };
        var taxType = new TaxType { Code = "TX", Name = "Taxable", TaxRate = 0.05m };
        // Both products share one Unit and one TaxType object, so each is inserted once and both
        // products point to it.
        Add(new Product { ProductCode = "P001", Barcode = "471", Unit = unit, TaxType = taxType },
            new Product { ProductCode = "P002", Barcode = "471", Unit = unit, TaxType = taxType });

        using (var db = NewContext())
        {
            // The barcode filter returns both rows, so barcodes carry no unique constraint.
            var stored = db.Product.Include(p => p.Unit).Include(p => p.TaxType).Where(p => p.Barcode == "471").ToList();
            Assert.Equal(["P001", "P002"], stored.Select(p => p.ProductCode).Order());
            Assert.All(stored, p => Assert.Equal("PCS", p.Unit.Code));
            Assert.All(stored, p => Assert.Equal(0.05m, p.TaxType.TaxRate));
            // ProductCategoryId was never set and stays null, so the category link is optional.
            Assert.All(stored, p => Assert.Null(p.ProductCategoryId));
        }

        // Both products still use the unit and the tax type, so removing either must fail in the
        // store.
        Assert.Throws<DbUpdateException>(() => Change(db => db.Remove(db.Unit.Find(unit.UnitId))));
        Assert.Throws<DbUpdateException>(() => Change(db => db.Remove(db.TaxType.Find(taxType.TaxTypeId))));
    }

    [Fact]
    public void Warehouse_reads_back_and_its_code_is_unique_among_live_rows()
    {
        var warehouse = new Warehouse { WarehouseCode = "W01", WarehouseName = "Main", Address = "Taipei" };
        Add(warehouse);

        using (var db = NewContext())
        {
            // Looked up by the key the save wrote back into the warehouse object.
            Assert.Equal("Main", db.Warehouse.Single(w => w.WarehouseId == warehouse.WarehouseId).WarehouseName);
        }

        // Reuse of W01 follows the same soft-delete rule as customer and supplier codes.
        Assert.Throws<DbUpdateException>(() => Add(new Warehouse { WarehouseCode = "W01" }));
        Change(db => db.Warehouse.Find(warehouse.WarehouseId).IsDelete = true);
        Add(new Warehouse { WarehouseCode = "W01" });
    }

    [Fact]
    public void Reference_lists_read_back_by_sort_and_keep_the_codes_of_inactive_rows()
    {
        // Each pair is added with the higher Sort first, so a read ordered by Sort differs from
        // insertion order and shows Sort drives it.
        Add(new PaymentTerm { Code = "N30", Sort = 2, DueDays = 30 }, new PaymentTerm { Code = "COD", Sort = 1, DueDays = 0 },
            new TaxType { Code = "TX", Sort = 2 }, new TaxType { Code = "EX", Sort = 1 },
            new Unit { Code = "PCS", Sort = 2 }, new Unit { Code = "BOX", Sort = 1 },
            new ProductCategory { Code = "RAW", Sort = 2 }, new ProductCategory { Code = "FIN", Sort = 1 });

        using (var db = NewContext())
        {
            Assert.Equal(["COD", "N30"], db.PaymentTerm.OrderBy(t => t.Sort).Select(t => t.Code));
            Assert.Equal(["EX", "TX"], db.TaxType.OrderBy(t => t.Sort).Select(t => t.Code));
            Assert.Equal(["BOX", "PCS"], db.Unit.OrderBy(u => u.Sort).Select(u => u.Code));
            Assert.Equal(["FIN", "RAW"], db.ProductCategory.OrderBy(c => c.Sort).Select(c => c.Code));
            // COD was saved with DueDays 0, and 0 comes back rather than a store default.
            Assert.Equal(0, db.PaymentTerm.Single(t => t.Code == "COD").DueDays);
        }

        // One context flags one row of each list as inactive and saves all four in a single
        // SaveChanges.
        Change(db =>
        {
            db.PaymentTerm.Single(t => t.Code == "N30").IsActive = false;
            db.TaxType.Single(t => t.Code == "TX").IsActive = false;
            db.Unit.Single(u => u.Code == "PCS").IsActive = false;
            db.ProductCategory.Single(c => c.Code == "RAW").IsActive = false;
        });
        // Unlike IsDelete, IsActive does not take a row out of code uniqueness, so each inactive
        // code still blocks a duplicate.
        Assert.Throws<DbUpdateException>(() => Add(new PaymentTerm { Code = "N30" }));
        Assert.Throws<DbUpdateException>(() => Add(new TaxType { Code = "TX" }));
        Assert.Throws<DbUpdateException>(() => Add(new Unit { Code = "PCS" }));
        Assert.Throws<DbUpdateException>(() => Add(new ProductCategory { Code = "RAW" }));
    }

    [Fact]
    public void Permission_is_held_once_per_role_and_cannot_be_deleted_while_held()
    {
        Guid sales = Guid.NewGuid(), manager = Guid.NewGuid();
        var permission = new Permission { Code = "Customer.Read", Name = "Read customers", ModuleName = "Sales" };
        // Both join rows share the new permission, so it is inserted once, and its generated id is
        // written back into permission before the next line reads it.
        Add(new RolePermission { RoleId = sales, Permission = permission }, new RolePermission { RoleId = manager, Permission = permission });

        // The same role and permission a second time is refused, so each role holds a permission
        // at most once.
        Assert.Throws<DbUpdateException>(() => Add(new RolePermission { RoleId = sales, PermissionId = permission.PermissionId }));
        using (var db = NewContext())
        {
            var roles = db.RolePermission.Where(r => r.PermissionId == permission.PermissionId).Select(r => r.RoleId).ToList();
            // Both sides are sorted because the query sets no order.
            Assert.Equal(new[] { sales, manager }.Order(), roles.Order());
        }

        // Two roles still hold the permission, so deleting it must fail.
        Assert.Throws<DbUpdateException>(() => Change(db => db.Remove(db.Permission.Find(permission.PermissionId))));
    }

    [Fact]
    public void Tenant_setting_takes_store_defaults_for_unset_limits_and_company_profile_gets_its_key()
    {
        // unset leaves both limits at 0, which the store replaces with 30 and 90; set keeps 5 and
        // 1.
        TenantSetting unset = new(), set = new() { IdleTimeoutMinutes = 5, PasswordExpireDays = 1 };
        var profile = new CompanyProfile { CompanyName = "Cyrovo" };
        Add(unset, set, profile);

        using var db = NewContext();
        var storedUnset = db.TenantSetting.Find(unset.TenantSettingId);
        Assert.Equal((30, 90), (storedUnset.IdleTimeoutMinutes, storedUnset.PasswordExpireDays));
        var storedSet = db.TenantSetting.Find(set.TenantSettingId);
        Assert.Equal((5, 1), (storedSet.IdleTimeoutMinutes, storedSet.PasswordExpireDays));
        // The profile's key and CreateTime were left unset and must come back filled.
        var storedProfile = db.CompanyProfile.Single();
        Assert.NotEqual(Guid.Empty, storedProfile.CompanyProfileId);
        Assert.NotEqual(default, storedProfile.CreateTime);
    }

    [Fact]
    public void Logs_are_found_by_time_and_user_and_a_schema_script_is_recorded_once()
    {
        // Taken before the adds, so the two unset ActionTime values fall between start and end,
        // while Create is dated a day earlier and falls outside.
        var start = DateTime.Now;
        Add(new AuditLog { Action = "Login" }, new AuditLog { Action = "Export" },
            new AuditLog { Action = "Create", ActionTime = start.AddDays(-1) });
        var userId = Guid.NewGuid();
        // Four hashes for one user on days 1 to 4 of one month, plus one for another user with a
        // later date that the UserId filter must exclude.
        Add(Enumerable.Range(1, 4)
            .Select(day => new UserPasswordHistory { UserId = userId, PasswordHash = $"h{day}", CreateTime = new DateTime(2026, 1, day) })
            .Append(new UserPasswordHistory { UserId = Guid.NewGuid(), PasswordHash = "other", CreateTime = new DateTime(2026, 2, 1) })
            .ToArray());
        Add(new SchemaVersion { ScriptName = "2026-11-11_create_tenant_base.sql" });

        using (var db = NewContext())
        {
            var end = DateTime.Now;
            var recent = db.AuditLog.Where(l => l.ActionTime >= start && l.ActionTime <= end).Select(l => l.Action).ToList();
            Assert.Equal(["Export", "Login"], recent.Order());
            var latest = db.UserPasswordHistory.Where(h => h.UserId == userId)
                .OrderByDescending(h => h.CreateTime).Take(3).Select(h => h.PasswordHash);
            // Newest first and only three, so h1 and the other user's later row are left out.
            Assert.Equal(["h4", "h3", "h2"], latest);
            Assert.NotEqual(default, db.SchemaVersion.Single().AppliedTime);
        }

        // A second row with the same ScriptName is refused, so each script is recorded once.
        Assert.Throws<DbUpdateException>(() => Add(new SchemaVersion { ScriptName = "2026-11-11_create_tenant_base.sql" }));
    }
}
