/*
 * Reference entity for a unit of measure, read in Sort order; products require one, so a unit
 * still in use cannot be deleted.
 */
using System.Collections.Generic;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class Unit
{
    public int UnitId { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }

    public int Sort { get; set; }

    public bool IsActive { get; set; }

    public virtual ICollection<Product> Product { get; set; } = new List<Product>();
}
