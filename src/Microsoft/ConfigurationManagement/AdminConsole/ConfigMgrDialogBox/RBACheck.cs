/*
 * Decides whether the current Windows user may use console features, in two ways. One way queries
 * SMS_Role and SMS_Admin directly over WMI in the namespace from utils.GetSCCMNamespace, matching
 * role and collection names by exact string. The other sends a serialized DomainUser with the
 * IsUserAuthorized verb to a site server provider and reads back its Authorized flag. No state is
 * shared between calls, and each check opens its own connection. Failures are logged and reported
 * as false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Management;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    class RBACheck
    {
        /// <summary>
        /// The result is true once the query yields at least one SMS_Role with this RoleID. A
        /// failed connection or query is logged and also gives false, so false does not tell a
        /// missing role from an unreachable provider.
        /// </summary>
        static bool RemoteToolRoleExists()
        {
            bool adminExists = false;
            try
            {
                ManagementScope managementScope = new ManagementScope(utils.GetSCCMNamespace());
                // Connecting explicitly here makes a connection failure throw inside the try,
                // where it is logged.
                managementScope.Connect();
                ObjectQuery query = new WqlObjectQuery("select * from SMS_Role Where RoleID='SMS0003R'");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, query))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    // Only existence matters, so the loop stops at the first returned object
                    // without reading any property.
                    foreach (ManagementObject m in queryCollection)
                    {
                        adminExists = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                adminExists = false;
            }
            return adminExists;
        }

        static bool OperationsAdministratorRoleExists()
        {
            bool adminExists = false;
            try
            {
                ManagementScope managementScope = new ManagementScope(utils.GetSCCMNamespace());
                managementScope.Connect();
                ObjectQuery query = new WqlObjectQuery("select * from SMS_Role Where RoleID='SMS000ER'");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, query))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    foreach (ManagementObject m in queryCollection)
                    {
                        adminExists = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                adminExists = false;
            }
            return adminExists;
        }

        /// <summary>
        /// Both checks must pass: the user holds the role, and the collection from
        /// utils.GetCollectionName is among the user's CollectionNames. The &amp;&amp; skips the
        /// second WMI query when the role check already fails.
        /// </summary>
        public static bool CurrentUserIsRemoteToolOperator()
        {
            return DoesCurrentUserHasRole("Remote Tools Operator") && DoesCurrentUserHasScope(utils.GetCollectionName());
        }

        /// <summary>
        /// The role names are compared with string.Equals, which is ordinal and case-sensitive, so
        /// "full administrator" would not match.
        /// </summary>
        public static bool CurrentUserIsFullAdmin()
        {
            return DoesCurrentUserHasRole("Full Administrator");
        }

        public static bool CurrentUserIsOperationsAdmin()
        {
            return DoesCurrentUserHasRole("Operations Administrator");
        }

        public static bool CurrentUserIsReadOnlyAnalyst()
        {
            return DoesCurrentUserHasRole("Read-only Analyst");
        }

        /// <summary>
        /// Finds the SMS_Admin rows whose AdminSid is the current user's SID and looks for
        /// securityRole in each row's RoleNames array. A row with null RoleNames ends the search
        /// with false, even if more rows follow. An error from UserPrincipal.Current is caught like
        /// any other and gives false.
        /// </summary>
        private static bool DoesCurrentUserHasRole(string securityRole)
        {
            bool userHasRole = false;
            try
            {
                string sid = UserPrincipal.Current.Sid.ToString();
                ManagementScope managementScope = new ManagementScope(utils.GetSCCMNamespace());
                managementScope.Connect();
                ObjectQuery query = new WqlObjectQuery("select RoleNames from SMS_Admin where AdminSid='" + sid + "'");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, query))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    foreach (ManagementObject m in queryCollection)
                    {
                        if (m["RoleNames"] == null)
                            break;

                        // If RoleNames is not a string[], the "as" cast yields null and
                        // Array.FindAll throws ArgumentNullException. The catch then turns that
                        // into false.
                        if (Array.FindAll(m["RoleNames"] as string[], s => s.Equals(securityRole)).Length > 0)
                        {
                            userHasRole = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                userHasRole = false;
            }
            return userHasRole;
        }
        
        /// <summary>
        /// Works the same way as DoesCurrentUserHasRole, but checks CollectionNames for an exact,
        /// case-sensitive match of collectionName.
        /// </summary>
        private static bool DoesCurrentUserHasScope(string collectionName)
        {
            bool scopeIsFound = false;
            try
            {
                string sid = UserPrincipal.Current.Sid.ToString();
                ManagementScope managementScope = new ManagementScope(utils.GetSCCMNamespace());
                managementScope.Connect();
                ObjectQuery query = new WqlObjectQuery("select CollectionNames from SMS_Admin where AdminSid='" + sid + "'");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, query))
                using (ManagementObjectCollection queryCollection = searcher.Get())
                {
                    foreach (ManagementObject m in queryCollection)
                    {
                        if (m["CollectionNames"] == null)
                            break;

                        if (Array.FindAll(m["CollectionNames"] as string[], s => s.Equals(collectionName)).Length > 0)
                        {
                            scopeIsFound = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                scopeIsFound = false;
            }
            return scopeIsFound;
        }

        /// <summary>
        /// The user has access if the provider authorizes either role. SMS0003R is tried first, and
        /// SMS000ER is asked about only when SMS0003R is not granted.
        /// </summary>
        public static int IsUserAuthorisedForOOB(ref bool userHasAccess)
        {
            List<SMSAdminRole> rolesWhichHaveAccess = new List<SMSAdminRole>() { SMSAdminRole.SMS0003R, SMSAdminRole.SMS000ER };
            return UserHaveAccess(rolesWhichHaveAccess, ref userHasAccess);
        }

        /// <summary>
        /// For each role in turn, builds a request of [IsUserAuthorized, JSON of DomainUser], with
        /// the SID, the collection name and the role as uint. It sends the request and stops at the
        /// first reply whose Authorized is true. The returned code is the one from the last role
        /// tried. An empty list returns 0 and leaves userHasAccess untouched.
        /// </summary>
        private static int UserHaveAccess(List<SMSAdminRole> rolesWhichHaveAccess, ref bool userHasAccess)
        {
            int error = 0;
            foreach (SMSAdminRole role in rolesWhichHaveAccess)
            {
                // Both outputs are reset for each role, so an error or denial from an earlier role
                // does not carry into a later attempt's result.
                error = 0;
                userHasAccess = false;
                string[] userIsAuthorized = new string[2] { Commands.IsUserAuthorized, null };
                DomainUser user = new DomainUser();
                try
                {
                    // Reading the SID can fail when the directory server cannot be reached. That
                    // case returns 8207 at once and skips the remaining roles.
                    user.UserSID = UserPrincipal.Current.Sid.ToString();
                }
                catch (System.DirectoryServices.AccountManagement.PrincipalServerDownException ex)
                {
                    userHasAccess = false;
                    error = 8207;
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);
                    return error;
                }
                
                user.CollectionName = utils.GetCollectionName();
                user.RoleIdentifier = (uint)role;
                // Serialize writes the JSON straight into the request's second slot through the
                // ref argument.
                JsonParser.JsonSerializable<DomainUser>.Serialize(user, ref userIsAuthorized[1]);
                string[] answer = utils.RequestOneOfSiteServerProvider(ref userIsAuthorized, ref error);
                // The Length check guards the read of answer[1]. A successful reply with only one
                // element counts as not authorized, and the next role is tried.
                if (utils.IsQueryExecutedSuccessfully(answer) && answer.Length > 1)
                {
                    // The reply JSON overwrites the local user through ref, and only its
                    // Authorized flag is read afterwards.
                    JsonParser.JsonSerializable<DomainUser>.Deserialize(ref user, answer[1]);
                    if (user.Authorized)
                    {
                        userHasAccess = true;
                        break;
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Only SMS0001R is checked, so this is one provider round trip through UserHaveAccess.
        /// </summary>
        public static int IsUserAuthorisedForDASHConfiguration(ref bool userHasAccess)
        {
            List<SMSAdminRole> rolesWhichHaveAccess = new List<SMSAdminRole>() { SMSAdminRole.SMS0001R };
            return UserHaveAccess(rolesWhichHaveAccess, ref userHasAccess);
        }
    }
}
