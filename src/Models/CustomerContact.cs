/*
 * Contact person entity for one customer, joined through CustomerId and the Customer navigation,
 * with a primary flag, soft-delete flag and audit columns.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class CustomerContact
{
    public Guid CustomerContactId { get; set; }

    /// <summary>
    /// Filled in by EF Core from the owning customer when a contact is added through
    /// Customer.CustomerContact, as TenantDataTests do.
    /// </summary>
    public Guid CustomerId { get; set; }

    public string ContactName { get; set; }

    public string Title { get; set; }

    public string Phone { get; set; }

    public string Mobile { get; set; }

    public string Email { get; set; }

    public bool IsPrimary { get; set; }

    public string Remark { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }

    public virtual Customer Customer { get; set; }
}
