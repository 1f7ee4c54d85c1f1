/*
 * One stored password hash for a user, with soft-delete and audit columns; the tests read a user's
 * latest hashes by UserId, newest CreateTime first.
 */
using System;

namespace Cyrovo.Erp.Tenant.Database.Models;

public class UserPasswordHistory
{
    public Guid UserPasswordHistoryId { get; set; }

    public Guid UserId { get; set; }

    public string PasswordHash { get; set; }

    public bool IsDelete { get; set; }

    public DateTime CreateTime { get; set; }

    public Guid CreateUserId { get; set; }

    public string CreateUserName { get; set; }

    public DateTime UpdateTime { get; set; }

    public Guid UpdateUserId { get; set; }

    public string UpdateUserName { get; set; }
}
