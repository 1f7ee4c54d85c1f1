/*
 * Entity for one audit log row: the action, the table and record it touched, old and new values,
 * the acting user and client, and when it happened.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class AuditLog
{
    public long AuditLogId { get; set; }

    public string Action { get; set; }

    public string TableName { get; set; }

    public string RecordId { get; set; }

    public string OldValues { get; set; }

    public string NewValues { get; set; }

    public Guid? UserId { get; set; }

    public string UserName { get; set; }

    public string ClientIp { get; set; }

    /// <summary>
    /// TenantDataTests leave this unset and expect the store to fill it with the time of the save.
    /// </summary>
    public DateTime ActionTime { get; set; }
}
