/*
 * Reference entity for a payment term, referenced by customers and suppliers.
 */
using System.Collections.Generic;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class PaymentTerm
{
    public int PaymentTermId { get; set; }

    /// <summary>
    /// TenantDataTests expect Code to stay unique even after the row is made inactive.
    /// </summary>
    public string Code { get; set; }

    public string Name { get; set; }

    public int DueDays { get; set; }

    public int Sort { get; set; }

    public bool IsActive { get; set; }

    public virtual ICollection<Customer> Customer { get; set; } = new List<Customer>();

    public virtual ICollection<Supplier> Supplier { get; set; } = new List<Supplier>();
}
