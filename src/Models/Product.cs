/*
 * Product entity with codes, barcode, prices and safety stock, linked to a required unit and tax
 * type and an optional category, with soft-delete and audit columns.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class Product
{
    public Guid ProductId { get; set; }

    public string ProductCode { get; set; }

    public string ProductName { get; set; }

    public string Specification { get; set; }

    /// <summary>
    /// Not unique: TenantDataTests store two products with the same barcode.
    /// </summary>
    public string Barcode { get; set; }

    public int? ProductCategoryId { get; set; }

    /// <summary>
    /// Required foreign key, named FK_Product_Unit in the schema script; deleting a Unit that
    /// products still use fails.
    /// </summary>
    public int UnitId { get; set; }

    public int TaxTypeId { get; set; }

    public decimal DefaultSalesPrice { get; set; }

    public decimal DefaultPurchasePrice { get; set; }

    public decimal SafetyStock { get; set; }

    public bool IsActive { get; set; }

    public string Remark { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }

    public virtual ProductCategory ProductCategory { get; set; }

    public virtual TaxType TaxType { get; set; }

    public virtual Unit Unit { get; set; }
}
