/*
 * Supplier entity with an optional payment term, a list of contacts, a soft-delete flag and create
 * and update audit columns, shaped like Customer but without billing or credit fields.
 */
using System;
using System.Collections.Generic;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class Supplier
{
    public Guid SupplierId { get; set; }

    /// <summary>
    /// Unique only among rows whose IsDelete is false; after the first row is soft-deleted, the
    /// same code can be added again.
    /// </summary>
    public string SupplierCode { get; set; }

    public string SupplierName { get; set; }

    public string TaxId { get; set; }

    public string Phone { get; set; }

    public string Fax { get; set; }

    public string Address { get; set; }

    public int? PaymentTermId { get; set; }

    public bool IsActive { get; set; }

    public string Remark { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }

    public virtual PaymentTerm PaymentTerm { get; set; }

    public virtual ICollection<SupplierContact> SupplierContact { get; set; } = new List<SupplierContact>();
}
