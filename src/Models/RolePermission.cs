/*
 * Join row granting one permission to one role; each pair may appear once.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class RolePermission
{
    public Guid RoleId { get; set; }

    public int PermissionId { get; set; }

    public virtual Permission Permission { get; set; }
}
