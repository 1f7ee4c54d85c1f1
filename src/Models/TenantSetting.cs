/*
 * Per-tenant settings for stock, credit, session and password rules, with soft-delete and audit
 * columns.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class TenantSetting
{
    public Guid TenantSettingId { get; set; }

    public bool AllowNegativeStock { get; set; }

    public bool CreditLimitBlock { get; set; }

    /// <summary>
    /// Left at 0, this reads back as 30 and PasswordExpireDays as 90; set values such as 5 and 1
    /// are kept.
    /// </summary>
    public int IdleTimeoutMinutes { get; set; }

    public int PasswordExpireDays { get; set; }

    public bool RequireMfaForAll { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }
}
