/*
 * Warehouse entity with code, name, address, active flag, soft-delete flag and audit columns.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class Warehouse
{
    public Guid WarehouseId { get; set; }

    /// <summary>
    /// Unique only among rows whose IsDelete is false, as TenantDataTests check.
    /// </summary>
    public string WarehouseCode { get; set; }

    public string WarehouseName { get; set; }

    public string Address { get; set; }

    public bool IsActive { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }
}
