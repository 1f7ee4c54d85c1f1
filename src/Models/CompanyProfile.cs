/*
 * Entity holding a tenant's company details for documents, with a soft-delete flag and create and
 * update audit columns.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class CompanyProfile
{
    /// <summary>
    /// TenantDataTests leave this and CreateTime unset and expect the store to fill in a non-empty
    /// key and a time.
    /// </summary>
    public Guid CompanyProfileId { get; set; }

    public string CompanyName { get; set; }

    public string DocumentTitle { get; set; }

    public string TaxId { get; set; }

    public string Phone { get; set; }

    public string Fax { get; set; }

    public string Address { get; set; }

    public string LogoFilePath { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }
}
