/*
 * Customer entity with an optional payment term and a list of contacts, plus soft-delete and
 * create and update audit columns; the two navigation properties link it to PaymentTerm and
 * CustomerContact.
 */
using System;
using System.Collections.Generic;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class Customer
{
    /// <summary>
    /// Left empty, the store generates it on insert, and the save writes the value back into the
    /// object, as DependencyInjectionTests check.
    /// </summary>
    public Guid CustomerId { get; set; }

    /// <summary>
    /// Unique only among rows whose IsDelete is false: the schema script test expects a filtered
    /// unique index.
    /// </summary>
    public string CustomerCode { get; set; }

    public string CustomerName { get; set; }

    public string TaxId { get; set; }

    public string InvoiceTitle { get; set; }

    public string Phone { get; set; }

    public string Fax { get; set; }

    public string BillingAddress { get; set; }

    public string ShippingAddress { get; set; }

    public int? PaymentTermId { get; set; }

    public decimal? CreditLimit { get; set; }

    public Guid? SalesUserId { get; set; }

    /// <summary>
    /// The schema script gives this a store default of 1.
    /// </summary>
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

    public virtual ICollection<CustomerContact> CustomerContact { get; set; } = new List<CustomerContact>();
}
