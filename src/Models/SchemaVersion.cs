/*
 * Records one applied schema script; the store fills AppliedTime and refuses a repeated
 * ScriptName.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class SchemaVersion
{
    public int SchemaVersionId { get; set; }

    public string ScriptName { get; set; }

    public DateTime AppliedTime { get; set; }

    public string AppliedBy { get; set; }
}
