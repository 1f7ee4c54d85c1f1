/*
 * Permission entity, granted to roles through RolePermission rows.
 */
using System.Collections.Generic;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class Permission
{
    public int PermissionId { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }

    public string ModuleName { get; set; }

    public int Sort { get; set; }

    public bool IsActive { get; set; }

    /// <summary>
    /// TenantDataTests expect deleting a permission that a role still holds to fail.
    /// </summary>
    public virtual ICollection<RolePermission> RolePermission { get; set; } = new List<RolePermission>();
}
