/*
 * Declares hub user and permission operations: role association, user deletion, user and IoT
 * device listing, provisioning by code, installation naming, role lookup, groups, installer
 * access, root checks and bookmarks. Most return FluentResults results, while GetGroups and IsRoot
 * return plain values. Two nested enums label the subtypes of user and installer changes.
 */
using Zenbeto.Core.Configuration;
using Zenbeto.Core.ViewModel;
using FluentResults;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Zenbeto.Core.Interfaces.Provided
{
    public interface IPermissionService
    {
        /// <summary>
        /// notify defaults to true, so a caller must pass false to suppress it.
        /// </summary>
        Task<Result> Associate(string hubIdentifier, string author, string subject, string role, bool notify = true);
        Task<Result> DeleteUser(string hubIdentifier, string author, string email, bool deleteAll);
        Task<Result<IEnumerable>> GetUsers(string hubIdentifier);
        /// <summary>
        /// Both filters default to null when omitted.
        /// </summary>
        Task<Result<List<ViMoDevice>>> IotDevices(string username, string installationName = null, int? page = null);
        Task<Result> Provisioning(string code, string username);
        Task<Result> UpdateInstallationName(string hubIdentifier, string installationName);
        Task<Result<string>> UsersGetRole(string hubIdentifier, string userId);
        Task<Dictionary<int, string>> GetGroups(string username);
        Task<Result> SetInstaller(string hubIdentifier, string author, bool enabled);
        Task<Result<bool>> IsInstallerEnabled(string hubIdentifier, string author);
        Task<bool> IsRoot(string userId);
        Task<Result> Bookmark(string username, string hubIdentifier, int? priority);
        Task<Result> RemoveBookmarks(string username);

        public enum UserRelatedSubTypes
        {
            ChangeRole,
            Deleted,
            DeletedAll,
            Added,
        }

        public enum InstallerRelatedSubTypes
        {
            Enabled,
            Disabled

        }
    }
}
