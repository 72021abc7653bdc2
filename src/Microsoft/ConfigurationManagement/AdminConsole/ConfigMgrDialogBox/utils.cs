/*
 * Static helpers for a Configuration Manager console extension. They read values such as server
 * name, site code, collection ID and resource ID from the selected page's property list, find the
 * site servers behind the console connection, and send string-array requests to the DASHService
 * WMI class under root\DASH through RequestDASHProvider. The shared static _pageData feeds most
 * members that take no page argument, so it has to be assigned before GetSiteServer,
 * RequestProvider, CollectionId, SystemName and similar calls; SetResourceManager likewise has to
 * run before Localize. Servers are resolved by going from getConsoleServerName to getSiteCode and
 * then to getSiteServer or GetAllSiteServerS, and the request wrappers walk the servers that come
 * back. Other helpers turn schedule strings into display text, keep a per-user rotating log file
 * under the common application data folder, create a query-based subcollection under a collection,
 * and launch processes.
 */
using System;

using System.Collections.Generic;

using System.Collections.ObjectModel;

using System.Data;

using System.Data.OleDb;

using System.Diagnostics;

using System.DirectoryServices;

using System.DirectoryServices.ActiveDirectory;

using System.Globalization;

using System.IO;

using System.Management;

using System.Net;

using System.Reflection;

using System.Resources;

using System.Runtime.CompilerServices;

using System.Security.AccessControl;

using System.Text;

using System.Threading;

using System.Windows.Forms;

using Microsoft.ConfigurationManagement.ManagementProvider;

using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;



namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox

{

    /* Util Routines

     * General utlity and support routines for the console extension

     */

    class utils

    {

        /// <summary>
        /// Resource table used by Localize; it stays null until SetResourceManager runs, so
        /// Localize throws before that call.
        /// </summary>
        static ResourceManager rm;

        private const string redirectionProcessName = "Redirection.exe";

        /// <summary>
        /// Schedule type keys, each paired with its display label in the constant that follows it.
        /// </summary>
        public const string SCH_DISCOVERY = "DISCOVERY";

        public const string SCH_DISCOVERY_FRIENDLY = "Discovery";

        public const string SCH_POWER = "POWER";

        public const string SCH_POWER_FRIENDLY = "Power";

        public const string SCH_FIRMWARE_UPGRADE = "FWUPGRADE";

        public const string SCH_FIRMWARE_UPGRADE_FRIENDLY = "Firmware Upgrade";

        /// <summary>
        /// Page context shared by every caller in the process. GetSiteServer, the RequestProvider
        /// family, CollectionId, SystemName, ResourceID, GetCollectionName and LogToConsole all
        /// read it, so it must point at the current page before any of them run.
        /// </summary>
        static public SmsPageData _pageData = null;

        /// <summary>
        /// Used as the folder name under the common application data directory where LogMessage
        /// keeps its log files.
        /// </summary>
        public static string productName = "LANLETRA Management Plugin for SCCM";



        # region "Assembly Attribute Accessors"



        /// <summary>
        /// Unlike AssemblyCopyright, this accessor and the other instance accessors in this region
        /// need an instance of utils, although none of them read instance state.
        /// </summary>
        public string AssemblyTitle

        {

            get

            {

                // Only attributes declared directly on the executing assembly are returned,
                // because inherit is false; the first one found is used.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                if (attributes.Length > 0)

                {

                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];

                    // An attribute with an empty title is treated like a missing one and falls
                    // through to the file name.
                    if (titleAttribute.Title != "")

                    {

                        return titleAttribute.Title;

                    }

                }

                // CodeBase is a URI, so only its last segment without the extension remains; for
                // example, a code base ending in /Plugin.dll gives "Plugin".
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);

            }

        }



        public string AssemblyVersion

        {

            get

            {

                return Assembly.GetExecutingAssembly().GetName().Version.ToString();

            }

        }



        public string AssemblyDescription

        {

            get

            {

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                // A missing attribute gives an empty string instead of null, and the other
                // accessors in this region follow the same rule.
                if (attributes.Length == 0)

                {

                    return "";

                }

                return ((AssemblyDescriptionAttribute)attributes[0]).Description;

            }

        }



        public string AssemblyProduct

        {

            get

            {

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                if (attributes.Length == 0)

                {

                    return "";

                }

                return ((AssemblyProductAttribute)attributes[0]).Product;

            }

        }



        public static string AssemblyCopyright

        {

            get

            {

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                if (attributes.Length == 0)

                {

                    return "";

                }

                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;

            }

        }



        public string AssemblyCompany

        {

            get

            {

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                if (attributes.Length == 0)

                {

                    return "";

                }

                return ((AssemblyCompanyAttribute)attributes[0]).Company;

            }

        }





        #endregion

        #region "HELP UTILS"



        /// <summary>
        /// Builds the help path by expanding an environment variable and then adding "doc"
        /// directly. No separator is inserted, so the variable's value has to end with one. If the
        /// variable is not set, ExpandEnvironmentVariables leaves the %...% text unchanged and the
        /// path will not resolve.
        /// </summary>
        static public string HelpFile()

        {

            // this method returns path of help file

            string helpFile = Environment.ExpandEnvironmentVariables("%AMPS_INSTALL_DIR%") + "doc" + System.IO.Path.DirectorySeparatorChar + "AMPS Users Manual.chm";

            return helpFile;

        }



        static public void ShowHelpTopic(HelpIdDefines TopicID)

        {

            // this method shows help based on the help file index

            HelpNavigator hnav = HelpNavigator.TopicId;

            // A new parentless Control serves as the owner window. The enum's integer value,
            // written as text, is the topic ID that HelpNavigator.TopicId looks up in the help
            // file.
            Help.ShowHelp(new Control(),

                          HelpFile(),

                          hnav,

                          ((int)TopicID).ToString());

        }



        #endregion



        #region "Provider Communication routines"



        /// <summary>
        /// Returns true only when the response exists and its first element deserializes to an
        /// error object with ErrorCode 0. A null response gives false. An empty array throws,
        /// because element 0 is read without a length check.
        /// </summary>
        public static bool IsQueryExecutedSuccessfully(string[] Response)

        {

            bool result = false;



            if (Response != null)

            {

                //must check error first

                AMPSError error = new AMPSError();

                // Only element 0 is examined, as the error block; later elements are not looked at
                // here.
                JsonParser.JsonSerializable<AMPSError>.Deserialize(ref error, Response[0]);

                if (error.ErrorCode == 0)

                {

                    result = true;

                    return result;

                }

            }



            return result;



        }



        #endregion



        #region "WMI Class routines"



        /// <summary>
        /// Does a linear scan for the exact key "ServerName" and returns an empty string when it is
        /// absent. Any exception, including a null page or property manager, is logged and then
        /// rethrown to the caller.
        /// </summary>
        public static string getSelectedServerName(SmsPageData pageData)

        {

            string serverName = string.Empty;



            Dictionary<string, string> dict = pageData.PropertyManager.PropertyList;

            try

            {

                foreach (KeyValuePair<string, string> kvp in dict)

                {

                    // CompareTo compares by the current culture and is case-sensitive, so a key
                    // such as "servername" does not match. The other key lookups in this file work
                    // the same way.
                    if (kvp.Key.CompareTo("ServerName") == 0)

                    {

                        serverName = kvp.Value;

                        break;

                    }

                }

            }

            catch (Exception ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                LogMessage(MessageType.Error, ex.StackTrace);

                throw;

            }



            return serverName;

        }



        /// <summary>
        /// Both overloads only take the connection manager from their argument and hand it to
        /// getServerName.
        /// </summary>
        public static string getConsoleServerName(IResultObject resultObject)

        {

            string serverName = string.Empty;



            return serverName = getServerName(resultObject.ConnectionManager);



        }



        public static string getConsoleServerName(SmsPageData pageData)

        {

            string serverName = string.Empty;



            return serverName = getServerName(pageData.ConnectionManager);



        }



        /// <summary>
        /// Reads "ProviderMachineName" from the connection's named values. A null manager, a
        /// missing key or any failure gives ".", which WMI takes as the local machine, so callers
        /// always receive a usable name.
        /// </summary>
        public static string getServerName(ConnectionManagerBase connectionManager)

        {

            string serverName = ".";

            if (connectionManager != null)

            {

                try

                {

                    // The cast needs NamedValueDictionary to actually be a Dictionary<string,
                    // object>. Any other type throws InvalidCastException, which the catch below
                    // turns into ".".
                    Dictionary<string, object> list = (Dictionary<string, object>)connectionManager.NamedValueDictionary;

                    foreach (KeyValuePair<string, object> kvp in list)

                    {

                        if (kvp.Key.CompareTo("ProviderMachineName") == 0)

                        {

                            // A null value for the key throws NullReferenceException here, which
                            // also ends in the "." fallback.
                            serverName = kvp.Value.ToString();

                            break;

                        }

                    }

                }

                catch (Exception ex)

                {

                    // Resets to "." so that a name partly read before the failure is never
                    // returned.
                    serverName = ".";

                    LogMessage(MessageType.Error, ex.Message);

                    LogMessage(MessageType.Error, ex.StackTrace);

                }

            }



            return serverName;

        }



        /// <summary>

        /// Used to send request Command to Provider

        /// </summary>

        /// <returns></returns>

        public static int RequestDASHProvider(string smsServer, string[] Request, ref string[] Response)

        {

            // Returns 0 on success and -1 when WMI reports a COM or management error. Other
            // exception types are not caught and reach the caller. On failure, Response keeps
            // whatever the caller passed in.
            int ret = -1;

            try

            {

                // Builds the WMI class path \\server\root\DASH:DASHService, so smsServer must be a
                // host name that can be reached over WMI. "." targets the local machine.
                ManagementClass dashClass = new ManagementClass(@"\\" + smsServer + @"\root\DASH:DASHService");

                // Fetching the method's parameter object is the first step that contacts the
                // server, so a missing namespace or class fails here, inside the try.
                ManagementBaseObject inParams = dashClass.GetMethodParameters("RequestProvider");

                inParams["Request"] = Request;



                // The whole Request array is passed as one argument, and the output parameters
                // come back as a single object.
                ManagementBaseObject pingResult = dashClass.InvokeMethod("RequestProvider", inParams, null);



                // A missing Response output becomes null instead of an empty array. Callers such
                // as IsQueryExecutedSuccessfully treat null as failure.
                Response = (pingResult["Response"] != null) ? (string[])pingResult["Response"] : null;

                ret = 0;

            }

            catch (System.Runtime.InteropServices.COMException e)

            {

                // The localized text and the raw exception message are logged as two separate
                // entries, and the second one is prefixed with the server name in angle brackets.
                string message = Localize("strErrorExecuteWMIMethod");

                LogMessage(MessageType.Error, message);

                LogMessage(MessageType.Error, string.Format("<{0}> {1}", smsServer, e.Message));

                ret = -1;

            }

            catch (ManagementException e)

            {

                string message = Localize("strErrorExecuteWMIMethod");

                LogMessage(MessageType.Error, message);

                LogMessage(MessageType.Error, string.Format("<{0}> {1}", smsServer, e.Message));



                ret = -1;

            }

            return ret;

        }



        // Warning! Removal of this method will require code to be rewritten anywhere

        // referencing it.

        public static string GetSiteServer()

        {

            // Resolves the site server from the shared _pageData; see getSiteServer for how the
            // site code is used.
            return getSiteServer(_pageData);

        }



        /// <summary>
        /// Convenience overload. The connection status goes into a local and is dropped, so callers
        /// only see the response, which is null when the request failed.
        /// </summary>
        public static string[] RequestProvider(string[] Request)

        {

            int connectionError = -1;

            return RequestProvider(ref Request, ref connectionError);

        }



        /// <summary>
        /// Sends the request to the single site server that getSiteServer resolves. connectionError
        /// receives the 0 or -1 from RequestDASHProvider. Exceptions thrown while resolving the
        /// server are not caught here.
        /// </summary>
        public static string[] RequestProvider(ref string[] Request, ref int connectionError)

        {

            string logmsg;

            

            // getSiteServer returns a name or throws, so the null branch is reached only if a
            // lookup produces a null ServerName value.
            string siteServer = getSiteServer(_pageData);

            if (siteServer != null)

            {

                string[] Response = null;



                // The request is sent before the audit line is written, so the log entry records
                // the attempt whether it succeeded or failed.
                connectionError = RequestDASHProvider(siteServer, Request, ref Response);



                // Request[0] is logged as the command name, so Request must hold at least one
                // element; an empty array throws at this point.
                logmsg = "User <" + Environment.UserDomainName + @"\" + Environment.UserName + "> sent command <" + Request[0] + "> to server<" + siteServer + ">.";

                utils.LogMessage(MessageType.Info, logmsg);



                return Response;

            }

            else

            {

                logmsg = "Server Site is null.";

                utils.LogMessage(MessageType.Error, logmsg);

                // -1 matches the failure code RequestDASHProvider uses, so callers can test a
                // single value.
                connectionError = -1;

                return null;

            }

        }



        /// <summary>
        /// Resolves the server and sends the request exactly as RequestProvider does, using
        /// getSiteServer on the shared _pageData.
        /// </summary>
        public static string[] RequestSelectedProvider(ref string[] Request, ref int connectionError)

        {

            string logmsg;



            string siteServer = getSiteServer(_pageData);

            if (siteServer != null)

            {

                string[] Response = null;

                

                connectionError = RequestDASHProvider(siteServer, Request, ref Response);



                logmsg = "User <" + Environment.UserDomainName + @"\" + Environment.UserName + "> sent command <" + Request[0] + "> to server<" + siteServer + ">.";

                utils.LogMessage(MessageType.Info, logmsg);



                return Response;

            }

            else

            {

                logmsg = "Server Site is null.";

                utils.LogMessage(MessageType.Error, logmsg);

                connectionError = -1;

                return null;

            }

        }



        /// <summary>
        /// Tries each site server in order and stops at the first that returns 0. Response and
        /// connectionError come from the last server tried, so if every server fails, they reflect
        /// the final failure. When the site servers cannot be listed, it returns null with
        /// connectionError -1.
        /// </summary>
        public static string[] RequestOneOfSiteServerProvider(ref string[] Request, ref int connectionError)

        {

            /* Issue one request to the first available site server (if there are more than one)

             * 1. Invoked provider method with siteservers start with index 0

             */

            List<string> sitesvrs;

            try

            {

                // Any failure while listing servers, including a failed connection, comes back as
                // a null response with connectionError -1 instead of an exception.
                sitesvrs = GetAllSiteServerS(_pageData);

            }

            catch (Exception)

            {

                connectionError = -1;

                return null;

            }

            string logmsg;

            string[] Response = null;

            // GetAllSiteServerS never returns an empty list, because it falls back to the console
            // server. If every entry is null, though, connectionError keeps the value the caller
            // passed in and Response stays null.
            foreach (string siteServer in sitesvrs)

            {

                if (siteServer != null)

                {

                    connectionError = RequestDASHProvider(siteServer, Request, ref Response);

                    logmsg = "User <" + Environment.UserDomainName + @"\" + Environment.UserName + "> sent command <" + Request[0] + "> to server<" + siteServer + ">.";

                    utils.LogMessage(MessageType.Info, logmsg);



                    // Stops at the first server that the WMI call reaches. The content of the
                    // response is not checked here; use IsQueryExecutedSuccessfully for that.
                    if (connectionError == 0)

                        break;

                }

            }

            return Response;



        }



        /// <summary>

        /// Used to send request Command to Provider for collection

        /// There may be multiple servers

        /// </summary>

        /// <returns></returns>

        public static bool CollectionRequestProvider(string[] Request)

        {

            // The method returns true once the request has worked on any of the servers.
            bool result = false;

            string logmsg;



            // Unlike RequestOneOfSiteServerProvider, a failure to list servers is not caught here
            // and reaches the caller.
            List<string> sitesvrs = GetAllSiteServerS(_pageData);

            foreach (string siteServer in sitesvrs)

            {

                if (siteServer != null)

                {

                    string[] Response = null;

                    // Every server receives the request, and the loop does not stop after a
                    // success.
                    int connectionError = RequestDASHProvider(siteServer, Request, ref Response);

                    logmsg = "User <" + Environment.UserDomainName + @"\" + Environment.UserName + "> sent command <" + Request[0] + "> to server<" + siteServer + ">.";

                    utils.LogMessage(MessageType.Info, logmsg);

                    // A server counts only when both the WMI call and the provider's error code
                    // say it succeeded. With two servers where the first fails and the second
                    // succeeds, the result is true.
                    if (connectionError == 0 && IsQueryExecutedSuccessfully(Response))

                        result = true;

                }

            }



            return result;

        }



        /// <summary>
        /// When the selected object is itself a collection, its own display string is used;
        /// otherwise the name of the scope node that holds the selection is used.
        /// </summary>
        public static string GetCollectionName()

        {

            string CollectionName;



            if (_pageData.SelectedObject.ObjectClass == "SMS_Collection")

                CollectionName = _pageData.SelectedObject.DisplayString;

            else

                CollectionName = _pageData.ScopeNode.DisplayName;



            return CollectionName;



        }



        /// <summary>
        /// Looks up a collection's Name by ID on the console's server and returns an empty string
        /// when there is no match or no connection.
        /// </summary>
        public static string CollectionsName(string collectionID)

        {

            string serverName = getConsoleServerName(_pageData);

            string displayName = string.Empty;



            // The using block accepts a null connection and calls Dispose only on a non-null one,
            // so the null check inside is enough.
            using (WqlConnectionManager wqlConnection = Connect(serverName))

            {
                // Connect returns null when the server cannot be reached; the name stays empty then.
                if (wqlConnection == null)

                    return displayName;


                // The ID is escaped and placed inside single quotes, so quotes or backslashes
                // inside it cannot end the literal early.
                String CollectionQuery = "Select Name from SMS_Collection where CollectionID = '" + EscapeWqlString(collectionID) + "'";

                // If several rows came back, the last one would win; normally the ID matches at
                // most one collection.
                foreach (IResultObject c in wqlConnection.QueryProcessor.ExecuteQuery(CollectionQuery))

                {

                    displayName = c["Name"].StringValue;

                }

            }



            return displayName;

        }



        /// <summary>
        /// Reads the display string of the property manager on the shared _pageData, not a value
        /// from its property list.
        /// </summary>
        public static string CollectionName

        {

            get

            {

                return _pageData.PropertyManager.DisplayString;

            }

        }



        /// <summary>
        /// Returns 1 when the DASHService class on the server exposes getNumComputerSystem, and 0
        /// on any exception. The method is not invoked: fetching its parameters is enough to show
        /// that the namespace and class are there.
        /// </summary>
        public static int checkDASHProviderRunning(string serverName)

        {

            int ret_code = 0;

            try

            {

                ManagementClass dashClass = new ManagementClass(@"\\" + serverName + @"\root\DASH:DASHService");



                // Any failure counts as "not running", whether the host cannot be reached, access
                // is denied or the method does not exist.
                dashClass.GetMethodParameters("getNumComputerSystem"); //this would throw exception if DASH Provider isn't running



                ret_code = 1;

            }

            catch

            {

                ret_code = 0;

            }

            return ret_code;

        }

        #endregion



        #region "SCCM Wmi class routines"

        /// <summary>
        /// Asks GetSiteServer for the server and drops the success flag, so a failed lookup returns
        /// an empty string instead of throwing.
        /// </summary>
        public static string GetSCCMNamespace()

        {

            string namespacePath, siteCode;

            GetSCCMSiteInfo(GetSiteServer(), out namespacePath, out siteCode);

            return namespacePath;

        }



        /// <summary>

        /// Gets the SMS namespace path and site code for a site server.

        /// <returns>

        /// True if the site information was read.

        /// </returns>

        /// </summary>

        static private bool GetSCCMSiteInfo(string smsServer, out string namespacePath, out string siteCode)

        {

            bool result = false;

            namespacePath = string.Empty;

            siteCode = string.Empty;



            try

            {

                // Connects to root\SMS on the given server with the current user's credentials.
                // Connect throws here if the server or namespace cannot be reached, and that is
                // handled by the catch below.
                ManagementScope scope = new ManagementScope(@"\\" + smsServer + @"\root\SMS");

                scope.Connect();

                // Only provider entries for the server's own site are selected.
                ObjectQuery query = new WqlObjectQuery("SELECT * FROM SMS_ProviderLocation WHERE ProviderForLocalSite = True");

                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                // If several rows match, the last one wins. If none match, both outputs stay empty
                // while the method still returns true.
                foreach (ManagementObject objSMSProvicerLocant in searcher.Get())

                {

                    namespacePath = objSMSProvicerLocant["NamespacePath"].ToString();

                    siteCode = objSMSProvicerLocant["SiteCode"].ToString();

                }

                result = true;

            }

            catch (Exception ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                LogMessage(MessageType.Error, ex.StackTrace);

                result = false;

            }



            return result;

        }



        /// <summary>
        /// Does a linear scan for the key "SiteCode". An empty result tells getSiteServer to stay
        /// on the console server. Exceptions are logged and rethrown.
        /// </summary>
        public static string getSiteCode(SmsPageData pageData)

        {

            string siteCode = string.Empty;



            try

            {

                Dictionary<string, string> dict = pageData.PropertyManager.PropertyList;



                foreach (KeyValuePair<string, string> kvp in dict)

                {

                    if (kvp.Key.CompareTo("SiteCode") == 0)

                    {

                        siteCode = kvp.Value;

                        break;

                    }

                }

            }

            catch (Exception ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                LogMessage(MessageType.Error, ex.StackTrace);

                throw;

            }



            return siteCode;

        }



        /// <summary>
        /// Returns the server for the page's site code. It starts from the console's provider
        /// machine, and if no site code is present, or the subsite query returns no rows, the
        /// console server itself is returned.
        /// </summary>
        public static string getSiteServer(SmsPageData pageData)

        {

            string TopSiteServerName = getConsoleServerName(pageData);

            string siteCode = getSiteCode(pageData);



            if (siteCode == string.Empty)

            {

                return TopSiteServerName;

            }



            string siteServerName = TopSiteServerName;

            try

            {

                // If Connect returns null, the query below throws NullReferenceException. That is
                // logged and rethrown by the catch, so callers see an exception rather than a
                // fallback name.
                using (WqlConnectionManager wqlConnection = Connect(TopSiteServerName))

                {

                    // This query delimits the escaped site code with double quotes, while the
                    // other queries in this file use single quotes; EscapeWqlString escapes both
                    // kinds.
                    String SubSiteQuery = "select * from SMS_SiteAndSubsites where SiteCode = \"" + EscapeWqlString(siteCode) + "\"";



                    foreach (IResultObject s in wqlConnection.QueryProcessor.ExecuteQuery(SubSiteQuery))

                    {

                        // Only the first matching row is used.
                        siteServerName = s["ServerName"].StringValue;

                        break;

                    }

                }

            }

            catch (Exception ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                LogMessage(MessageType.Error, ex.StackTrace);

                throw;

            }



            return siteServerName;

        }



        /// <summary>
        /// Lists the ServerName of every site whose Type is 2, as reported by the console's server.
        /// Query or connection failures are logged and rethrown.
        /// </summary>
        public static List<string> GetAllSiteServerS(SmsPageData pageData)

        {

            string TopSiteServerName = getConsoleServerName(pageData);

            List<string> siteServerList = new List<string>();

            try

            {

                using (WqlConnectionManager wqlConnection = Connect(TopSiteServerName))

                {



                    string allSiteQuery = "SELECT * FROM SMS_Site where Type=2";

                    IResultObject allSiteServers = wqlConnection.QueryProcessor.ExecuteQuery(allSiteQuery);

                    string siteServerName = null;



                    foreach (IResultObject s in allSiteServers)

                    {

                        siteServerName = s["ServerName"].StringValue;

                        siteServerList.Add(siteServerName);

                    }

                }

            }

            catch (Exception ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                LogMessage(MessageType.Error, ex.StackTrace);

                throw;

            }



            // Guarantees at least one entry. With no sites of that type, callers still get the
            // console server, so their loops run once.
            if (siteServerList.Count == 0)

                siteServerList.Add(TopSiteServerName);



            return siteServerList;

        }



        /// <summary>
        /// Returns null, not an empty string, when the page has no CollectionID property; the
        /// CollectionId property below returns an empty string instead.
        /// </summary>
        public static string getCollectionID(SmsPageData pageData)

        {

            string collectionID = null;

            Dictionary<string, string> dict = pageData.PropertyManager.PropertyList;



            foreach (KeyValuePair<string, string> kvp in dict)

            {

                if (kvp.Key.CompareTo("CollectionID") == 0)

                {

                    collectionID = kvp.Value;

                    break;

                }

            }



            return collectionID;

        }



        /// <summary>
        /// Same lookup as getCollectionID, but on the shared _pageData, with an empty-string result
        /// when the key is absent.
        /// </summary>
        public static string CollectionId

        {

            get

            {

                Dictionary<string, string> dict = _pageData.PropertyManager.PropertyList;



                foreach (KeyValuePair<string, string> kvp in dict)

                {

                    if (kvp.Key.CompareTo("CollectionID") == 0)

                    {

                        return kvp.Value;

                    }

                }

                return string.Empty;

            }

        }



        /// <summary>
        /// Returns the ID of the first collection whose MemberClassName equals the argument, or
        /// null when none matches or when connecting or querying fails. Errors are logged, not
        /// rethrown.
        /// </summary>
        public static string getCollectionID(string memberClassName, string smsServer)

        {

            string collectionID = null;

            try

            {

                using (WqlConnectionManager wqlConnection = Connect(smsServer))

                {



                    // Every collection is fetched and filtered on the client, so the time taken
                    // grows with the number of collections on the server.
                    String CollectionQuery = "select * from SMS_Collection";

                    foreach (IResultObject c in wqlConnection.QueryProcessor.ExecuteQuery(CollectionQuery))

                    {

                        // An exact, case-sensitive ordinal comparison through the string ==
                        // operator.
                        if (memberClassName == c["MemberClassName"].StringValue)

                        {

                            collectionID = c["CollectionID"].StringValue;

                            break;

                        }

                    }

                }

            }

            catch (Exception ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                LogMessage(MessageType.Error, ex.StackTrace);

            }



            return collectionID;

        }



        /// <summary>
        /// Reads CollectionID from the parent control's property list. The result is null when
        /// there is no parent control or the key is missing.
        /// </summary>
        public static string getParentCollectionID(SmsPageData pageData)

        {

            string parentCollectionID = null;



            if (pageData.ParentControl != null)

            {

                Dictionary<string, string> dict = pageData.ParentControl.Control.PropertyManager.PropertyList;



                foreach (KeyValuePair<string, string> kvp in dict)

                {

                    if (kvp.Key.CompareTo("CollectionID") == 0)

                    {

                        parentCollectionID = kvp.Value;

                        break;

                    }

                }

            }

            return parentCollectionID;

        }



        /// <summary>
        /// Returns the "Name" property of the shared _pageData, or an empty string when absent.
        /// LogToConsole uses it as the machine name.
        /// </summary>
        public static string SystemName

        {

            get

            {

                Dictionary<string, string> dict = _pageData.PropertyManager.PropertyList;



                foreach (KeyValuePair<string, string> kvp in dict)

                {

                    if (kvp.Key.CompareTo("Name") == 0)

                    {

                        return kvp.Value;

                    }

                }

                return "";

            }

        }



        public static string getSystemName(SmsPageData pageData)

        {

            Dictionary<string, string> dict = pageData.PropertyManager.PropertyList;



            foreach (KeyValuePair<string, string> kvp in dict)

            {

                if (kvp.Key.CompareTo("Name") == 0)

                {

                    return kvp.Value;

                }

            }

            return "";

        }



        /// <summary>
        /// Parses "ResourceID" from the shared _pageData. A missing key gives 0, so 0 means both
        /// "absent" and an ID of zero.
        /// </summary>
        public static uint ResourceID

        {

            get

            {

                Dictionary<string, string> dict = _pageData.PropertyManager.PropertyList;



                foreach (KeyValuePair<string, string> kvp in dict)

                {

                    if (kvp.Key.CompareTo("ResourceID") == 0)

                    {

                        // Convert.ToUInt32 throws FormatException for non-numeric text and
                        // OverflowException for negative values or values above 4294967295; a null
                        // value converts to 0.
                        return (System.Convert.ToUInt32(kvp.Value));

                    }

                }

                return 0;

            }

        }



        /// <summary>
        /// Same parse and the same 0 result for a missing key as ResourceID, but read from the page
        /// that is passed in.
        /// </summary>
        public static uint getResourceID(SmsPageData pageData)

        {

            Dictionary<string, string> dict = pageData.PropertyManager.PropertyList;



            foreach (KeyValuePair<string, string> kvp in dict)

            {

                if (kvp.Key.CompareTo("ResourceID") == 0)

                {

                    return (System.Convert.ToUInt32(kvp.Value));

                }

            }

            return 0;

        }



        #endregion





        /// <summary>
        /// Joins the elements with " , ", so {"a","b","c"} becomes "a , b , c". A null or empty
        /// array gives "". makeStringToVector with ',' splits the result back.
        /// </summary>
        public static string makeVectorToString(string[] vPermission)

        {

            if (vPermission == null)

                return "";



            string str = "";



            for (int i = 0; i < vPermission.Length; i++)

            {

                // Every element except the last gets the separator, so the string never ends in "
                // , ".
                if (i != vPermission.Length - 1)

                {

                    str += vPermission[i] + " , ";

                }

                else

                {

                    str += vPermission[i];

                }

            }



            return str;

        }



        /// <summary>
        /// Splits on one character and trims each piece, so "a , b" with ',' gives {"a","b"}. Null
        /// input returns null, and an empty string gives one empty element.
        /// </summary>
        public static string[] makeStringToVector(string str, char separator)

        {

            string[] strVec = null;



            if (str == null)

                return strVec;



            // Empty pieces are kept, so "a,,b" gives three elements, the middle one being "".
            strVec = str.Split(separator);



            for (int i = 0; i < strVec.Length; i++)

            {

                // remove trailing blanks

                strVec[i] = strVec[i].Trim();

            }

            return strVec;

        }



        /// <summary>
        /// Turns a "::"-separated schedule into readable text. Field 0 is year:month:day, field 1
        /// is hour:minute:second, fields 2 and 3 give the duration and its unit, field 4 is the
        /// schedule type, and fields 5 and later depend on the type. Fewer than five fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string getScheduleDescFromStr(string schedulestr)

        {

            // Replacing "::" with "," turns the field separator into a single character, while the
            // single ":" inside the date and time fields stays in place for getStartDescription to
            // split.
            schedulestr = schedulestr.Replace("::", ",");

            string[] scheduleStrVec = schedulestr.Split(',');

            // Every recognised type starts with the localized "starts on" text followed by the
            // formatted start date and time.
            string reStr = Localize("strStartsOn") + " " + getStartDescription(scheduleStrVec);



            // "none" is a one-off run, so only the duration added at the end follows.
            if (scheduleStrVec[4] == "none")

            {

                reStr += " " + Localize("strOccursOnceFor") + " ";

            }

            else if (scheduleStrVec[4] == "weekly")

            {

                // Weekly needs exactly seven fields: field 5 is the interval in weeks and field 6
                // the English day name. Any other count adds nothing for this type.
                if (scheduleStrVec.Length == 7)

                {

                    reStr += " " + Localize("strOccursEvery") + " " + scheduleStrVec[5] + " ";

                    reStr += Localize("strWeekson") + " " + getLocalStrFromDay(scheduleStrVec[6]);

                    reStr += " " + Localize("strFor") + " ";

                }

            }

            else if (scheduleStrVec[4] == "monthly")

            {

                // Monthly appears in one of three forms chosen by field 6: "Day" with a day number
                // in field 7, "LastDay", or "The" with an ordinal in field 7 and a weekday in
                // field 8.
                reStr += " " + Localize("strOccursOnThe") + " ";

                if (scheduleStrVec[6] == "Day")

                {

                    if (scheduleStrVec.Length == 8)

                    {

                        reStr += scheduleStrVec[7];

                    }

                }

                else if (scheduleStrVec[6] == "LastDay")

                {

                    if (scheduleStrVec.Length == 7)

                    {

                        reStr += scheduleStrVec[6];

                    }

                }

                else if (scheduleStrVec[6] == "The")

                {

                    // The ordinal words are matched exactly; any other value, including "Last",
                    // maps to the localized "last".
                    if (scheduleStrVec.Length == 9)

                    {

                        if (scheduleStrVec[7] == "First")

                        {

                            reStr += Localize("strfirst");

                        }

                        else if (scheduleStrVec[7] == "Second")

                        {

                            reStr += Localize("strsecond");

                        }

                        else if (scheduleStrVec[7] == "Third")

                        {

                            reStr += Localize("strthird");

                        }

                        else if (scheduleStrVec[7] == "Fourth")

                        {

                            reStr += Localize("strfourth");

                        }

                        else //Last

                        {

                            reStr += Localize("strlast");

                        }

                        reStr += " " + getLocalStrFromDay(scheduleStrVec[8]);

                    }

                }

                // Field 5 is the month interval. It is added even when the field count did not
                // match the chosen form above.
                reStr += " " + Localize("strOfAMonthEvery") + " " + scheduleStrVec[5];

                reStr += " " + Localize("strMonthsFor") + " ";

            }

            else if (scheduleStrVec[4] == "custom")

            {

                // Custom with seven fields yields "every N units", where field 5 is N and field 6
                // the unit name passed to getLocalStrFromUnit.
                if (scheduleStrVec.Length == 7)

                {

                    reStr += " " + Localize("strOccursEvery") + " " + scheduleStrVec[5] + " ";

                    reStr += getLocalStrFromUnit(scheduleStrVec[6]);

                }

                reStr += " " + Localize("strFor") + " ";



            }

            else

            {

                // An unknown schedule type gives an empty description, not a partial one.
                return "";

            }

            // Every recognised type ends with the duration. For example, field 2 "2" and field 3
            // "Hours" append "2" followed by the localized hours text.
            reStr += scheduleStrVec[2] + " " + getLocalStrFromUnit(scheduleStrVec[3]);



            return reStr;

        }



        /// <summary>
        /// English day names are mapped to localized text; anything else, including different
        /// casing, is returned unchanged.
        /// </summary>
        public static string getLocalStrFromDay(string daystr)

        {

            if (daystr == "Monday") daystr = Localize("strMonday");

            if (daystr == "Tuesday") daystr = Localize("strTuesday");

            if (daystr == "Wednesday") daystr = Localize("strWednesday");

            if (daystr == "Thursday") daystr = Localize("strThursday");

            if (daystr == "Friday") daystr = Localize("strFriday");

            if (daystr == "Saturday") daystr = Localize("strSaturday");

            if (daystr == "Sunday") daystr = Localize("strSunday");

            return daystr;

        }



        /// <summary>
        /// Only Minutes, Hours, Days and Weeks are translated. Other units pass through as given.
        /// </summary>
        public static string getLocalStrFromUnit(string unitstr)

        {

            if (unitstr == "Minutes") unitstr = Localize("strMinutes");

            if (unitstr == "Hours") unitstr = Localize("strHours");

            if (unitstr == "Days") unitstr = Localize("strDays");

            if (unitstr == "Weeks") unitstr = Localize("strWeeks");

            return unitstr;

        }



        /// <summary>
        /// Parses the start date and time from fields 0 and 1 and returns the schedule type in
        /// schType. For "custom" schedules the result is the start moved forward by the field 2
        /// amount in the field 3 unit.
        /// </summary>
        public static DateTime getDateTime(string scheduleStr, ref string schType)

        {

            string[] fieldSeparator = { "::" };



            // Splits on the two-character "::" so the single ":" inside the date and time parts is
            // kept for the second split.
            string[] scheduleStrVec = scheduleStr.Split(fieldSeparator, StringSplitOptions.None);

            string[] partSeparator = { ":" };

            string[] startTime = scheduleStrVec[0].Split(partSeparator, StringSplitOptions.None);



            string[] dateTime = scheduleStrVec[1].Split(partSeparator, StringSplitOptions.None);

            int year = Convert.ToInt32(startTime[0]);

            int month = Convert.ToInt32(startTime[1]);

            int day = Convert.ToInt32(startTime[2]);

            int hour = Convert.ToInt32(dateTime[0]);

            int minute = Convert.ToInt32(dateTime[1]);

            int second = Convert.ToInt32(dateTime[2]);



            // Invalid parts, such as month 13 or hour 24, make the DateTime constructor throw
            // ArgumentOutOfRangeException; non-numeric parts throw FormatException earlier, at the
            // Convert calls.
            DateTime dt = new DateTime(year, month, day, hour, minute, second);

            schType = scheduleStrVec[4];

            // Only Minutes, Hours and Days move the value. For example, field 2 "30" with
            // "Minutes" turns 13:00:00 into 13:30:00, while any other unit returns the start
            // unchanged.
            if (schType == "custom")

            {

                if (scheduleStrVec[3] == "Minutes")

                {

                    dt = dt.AddMinutes(Convert.ToDouble(scheduleStrVec[2]));

                }

                if (scheduleStrVec[3] == "Hours")

                {

                    dt = dt.AddHours(Convert.ToDouble(scheduleStrVec[2]));

                }

                if (scheduleStrVec[3] == "Days")

                {

                    dt = dt.AddDays(Convert.ToDouble(scheduleStrVec[2]));

                }

            }



            return dt;

        }



        /// <summary>
        /// Formats the start as month/day/year followed by a 12-hour time and AM or PM, with a
        /// trailing space that the caller relies on before its next word.
        /// </summary>
        public static string getStartDescription(string[] datetimeArray)

        {

            string[] date = datetimeArray[0].Split(new char[] { ':' });

            string[] timestr = datetimeArray[1].Split(new char[] { ':' });

            // The date parts are reordered, not parsed, so leading zeros in the input stay as they
            // were.
            string reStr = date[1] + @"/" + date[2] + @"/" + date[0] + " ";

            string strAM;



            // Hours 12 to 23 are PM: 13 becomes "1", and 12 gives 0 after subtracting 12, which is
            // shown as "12".
            if (Convert.ToInt16(timestr[0]) >= 12)

            {

                reStr += (Convert.ToInt16(timestr[0]) - 12 == 0) ? "12" : (Convert.ToInt16(timestr[0]) - 12).ToString();

                strAM = " PM";

            }

            else

            {

                // Hours 0 to 11 are AM, and hour 0 is shown as "12". For example, "00:05:09"
                // becomes "12:05:09 AM ".
                reStr += (Convert.ToInt16(timestr[0]) == 0) ? "12" : Convert.ToInt16(timestr[0]).ToString();

                strAM = " AM";

            }



            // Minutes and seconds are copied as text, so "13:05:09" comes out as "1:05:09 PM ".
            reStr += ":" + timestr[1] + ":" + timestr[2];

            reStr += strAM + " ";



            return reStr;

        }



        /// <summary>
        /// Returns an open SMS provider connection that the caller must dispose, or null when
        /// Connect reports false or throws an SmsException or UnauthorizedAccessException. Those
        /// two cases also show a message box. Other exception types propagate.
        /// </summary>
        public static WqlConnectionManager Connect(string serverName)

        {

            WqlConnectionManager connection = null;

            try

            {

                // A fresh named-values dictionary is passed for each call, so no context is shared
                // between connections.
                connection = new WqlConnectionManager(new SmsNamedValuesDictionary());



                // Connect uses the current user's credentials against the given server name; "."
                // would mean the local machine.
                if (connection.Connect(serverName))

                    return connection;

                else

                {

                    // A connection that is not returned is released here.
                    connection.Dispose();

                    return null;

                }

            }

            catch (SmsException e)

            {

                if (connection != null)

                    connection.Dispose();

                string errorMessage = "Failed to Connect. Error: ";

                LogMessage(MessageType.Error, errorMessage);

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                // Shows a modal dialog, so this helper suits only calls made on the UI thread.
                MessageBox.Show(errorMessage + e.Message);

                return null;

            }

            catch (UnauthorizedAccessException e)

            {

                if (connection != null)

                    connection.Dispose();

                string strUnAuthorizedError = "Failed to authenticate. Error:";



                LogMessage(MessageType.Error, strUnAuthorizedError);

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                MessageBox.Show(strUnAuthorizedError + e.Message);

                return null;

            }

        }



        /// <summary>
        /// Escapes a value for a WQL string literal. Backslashes go first, so the backslashes added
        /// for quotes are not doubled again: O'Neil becomes O\'Neil, and a\b becomes a\\b. Null is
        /// returned as null.
        /// </summary>
        private static string EscapeWqlString(string value)

        {

            if (value == null)

                return value;



            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");

        }



        /// <summary>
        /// Works depth-first: every child collection is handled before its parent is checked. A
        /// collection with no children gets a subcollection unless it is itself a DASH Systems
        /// subcollection. A parent with children is checked once per child, so after the first
        /// creation the later checks find it and skip.
        /// </summary>
        private static void RecursiveCreateDASHSubCollection(string smsServer, WqlConnectionManager wqlConnection, string parentCollectionID)

        {

            try

            {

                // Reads the direct children of the collection; deeper levels are reached through
                // the recursive call.
                String subCollQuery = "SELECT subCollectionID FROM SMS_CollectToSubCollect WHERE parentCollectionID = '" + EscapeWqlString(parentCollectionID) + "'";

                IResultObject subCollRO = wqlConnection.QueryProcessor.ExecuteQuery(subCollQuery);

                bool bSubCollFound = false;



                foreach (IResultObject r in subCollRO)

                {

                    bSubCollFound = true;

                    // The child's subtree is finished before the parent is examined, so
                    // subcollections are created from the bottom up.
                    RecursiveCreateDASHSubCollection(smsServer, wqlConnection, r["subCollectionID"].StringValue);



                    // This runs once per child. Because a "DASH Systems" collection created under
                    // this parent becomes one of its children, the repeated checks find it and
                    // skip.
                    if (!checkDASHSubCollectionExists(smsServer, wqlConnection, parentCollectionID))

                        CreateDASHCapableSubCollection(smsServer, wqlConnection, parentCollectionID);

                }



                // A collection with no children is handled here, so every leaf of the tree gets
                // the same treatment.
                if (!bSubCollFound && !checkDASHSubCollectionExists(smsServer, wqlConnection, parentCollectionID))

                {

                    CreateDASHCapableSubCollection(smsServer, wqlConnection, parentCollectionID);

                }

            }

            catch (SmsException e)

            {

                LogMessage(MessageType.Error, "Failed to create subcollection. Error: " + e.Message);

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                throw;

            }

        }



        /// <summary>
        /// Creates a "DASH Systems" collection, links it under the parent, and gives it a query
        /// rule limited to the parent's members. The parent is then asked to refresh. Any
        /// SmsException is logged and rethrown, and steps that already completed stay in place.
        /// </summary>
        private static void CreateDASHCapableSubCollection(string smsServer, WqlConnectionManager wqlConnection, string parentCollectionID)

        {

            try

            {

                IResultObject newCollection = wqlConnection.CreateInstance("SMS_Collection");



                // The name doubles as the marker that checkDASHSubCollectionExists looks for, so
                // changing DASHSubCollNameStr changes what counts as already present.
                newCollection["Name"].StringValue = DASHSubCollNameStr;

                newCollection["Comment"].StringValue = DASHSubCollNameStr;

                newCollection["OwnedByThisSite"].BooleanValue = true;



                // Put saves the new instance, and Get reloads it so the CollectionID assigned by
                // the server can be read for the link below.
                newCollection.Put();

                // Refresh new data for object

                newCollection.Get();



                // Create relationship between the newly created subcollection and its parent

                IResultObject subCollectionRel = wqlConnection.CreateInstance("SMS_CollectToSubCollect");

                subCollectionRel["parentCollectionID"].StringValue = parentCollectionID;

                // Uses the ID read back by Get; without that reload the link would not have the
                // new collection's ID.
                subCollectionRel["subCollectionID"].StringValue = newCollection["CollectionID"].StringValue;

                subCollectionRel.Put();



                // Add query rule to the collection

                string queryStr = "SELECT * FROM SMS_R_System WHERE DashCapable = 'yes'";



                Dictionary<string, object> ruleParameters = new Dictionary<string, object>();



                ruleParameters.Add("WQLQuery", queryStr);



                // Has the provider check the WQL text through the class's static ValidateQuery
                // before the rule is built around it.
                wqlConnection.ExecuteMethod("SMS_CollectionRuleQuery", "ValidateQuery", ruleParameters);



                IResultObject createRule = wqlConnection.CreateInstance("SMS_CollectionRuleQuery");



                createRule["QueryExpression"].StringValue = queryStr;

                createRule["RuleName"].StringValue = "DASHRule";

                // Restricting the rule to the parent means only systems that belong to the parent
                // and match the query become members.
                createRule["LimitToCollectionID"].StringValue = parentCollectionID;



                Dictionary<string, object> parameters = new Dictionary<string, object>();

                parameters.Add("collectionRule", createRule);

                // The rule is added through a method call on the saved collection, not by writing
                // a property, so the collection has to exist before this step.
                newCollection.ExecuteMethod("AddMembershipRule", parameters);





                #region CCU require



                // Fetches the parent by its escaped ID so that a refresh can be requested on it.
                IResultObject collection = wqlConnection.GetInstance("SMS_Collection.CollectionID='" + EscapeWqlString(parentCollectionID) + "'");

                Dictionary<string, object> refreshParameters = new Dictionary<string, object>();

                refreshParameters.Add("IncludeSubCollections", false);

                // Requests a refresh of the parent alone (IncludeSubCollections false).
                collection.ExecuteMethod("RequestRefresh", refreshParameters);

                #endregion



                LogMessage(MessageType.Info, "Created subcollection: " + DASHSubCollNameStr);

            }

            catch (SmsException e)

            {

                LogMessage(MessageType.Error, "Failed to create subcollection. Error: " + e.Message);

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                throw;

            }

        }



        /// <summary>
        /// Returns true, meaning creation should be skipped, when the collection itself is named
        /// "DASH Systems", "All DASH Capable Systems" or "All Systems", or when any direct child is
        /// named "DASH Systems"; otherwise false. Errors are logged and rethrown.
        /// </summary>
        private static bool checkDASHSubCollectionExists(string smsServer, WqlConnectionManager wqlConnection, string parentCollectionID)

        {

            try

            {

                //check DASH Systems existance

                String CollectionQuery = "Select Name from SMS_Collection where CollectionID = '" + EscapeWqlString(parentCollectionID) + "'";

                foreach (IResultObject r in wqlConnection.QueryProcessor.ExecuteQuery(CollectionQuery))

                {

                    // The first check stops creation on these top-level or already-DASH
                    // collections, so nothing is nested inside them.
                    if (DASHSubCollNameStr == r["Name"].StringValue || "All DASH Capable Systems" == r["Name"].StringValue || "All Systems" == r["Name"].StringValue)

                    {

                        LogMessage(MessageType.Info, "Discovery Collection run on \"" + DASHSubCollNameStr + "\", Subcollection creation skipped...");

                        return true;

                    }

                }



                //check DASH subcollection existance

                String subCollQuery = "SELECT subCollectionID FROM SMS_CollectToSubCollect WHERE parentCollectionID = '" + EscapeWqlString(parentCollectionID) + "'";



                // Only direct children are examined; a "DASH Systems" collection deeper down does
                // not count.
                foreach (IResultObject r in wqlConnection.QueryProcessor.ExecuteQuery(subCollQuery))

                {

                    string subCollNameQuery = "Select Name from SMS_Collection where CollectionID = '" + EscapeWqlString(r["subCollectionID"].StringValue) + "'";



                    foreach (IResultObject subColl in wqlConnection.QueryProcessor.ExecuteQuery(subCollNameQuery))

                    {

                        // Names are compared exactly and case-sensitively with the == operator.
                        if (DASHSubCollNameStr == subColl["Name"].StringValue)

                        {

                            LogMessage(MessageType.Info, "\"DASH Systems\" subcollection already exists, subcollection creation skipped...");

                            return true;

                        }

                    }

                }

                LogMessage(MessageType.Info, "About to create \"DASH Systems\" subcollection...");

                return false;

            }

            catch (SmsException e)

            {

                LogMessage(MessageType.Error, "Error during checking of DASH Capable Sub-Collection existance. Error: " + e.Message);

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                throw;

            }

        }



        /// <summary>
        /// Connect returns null when the connection fails. The later use then throws, and that
        /// exception is logged and rethrown. The connection is disposed either way.
        /// </summary>
        private static void CheckAndCreateDASHSubCollection(string smsServer, string parentCollectionID)

        {

            try

            {

                using (WqlConnectionManager wqlConnection = Connect(smsServer))

                {

                    if (!checkDASHSubCollectionExists(smsServer, wqlConnection, parentCollectionID))

                        CreateDASHCapableSubCollection(smsServer, wqlConnection, parentCollectionID);

                }

            }

            catch (Exception e)

            {

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                throw;

            }

        }



        /// <summary>
        /// Serializes LogMessage across threads in this process; other processes writing the same
        /// file are not covered by it.
        /// </summary>
        static object logLock = new object();



        /// <summary>
        /// 5242880 bytes is 5 × 1024 × 1024. A file larger than this is rotated before the next
        /// write.
        /// </summary>
        static uint LOGFILESIZE = 5242880; // 5MB

        /// <summary>
        /// The subcollection name created and checked by the DASH subcollection helpers.
        /// </summary>
        static string DASHSubCollNameStr = "DASH Systems";



        /// <summary>
        /// The file name includes the user name, so each Windows user writes a separate log file in
        /// the shared folder.
        /// </summary>
        static string LOGFILENAME = @"AMPSUI-" + Environment.UserName + @".log";

        /// <summary>
        /// Rotation target; only one older generation is kept, since it is replaced at each
        /// rotation.
        /// </summary>
        static string OLDLOGFILENAME = "AMPSUI-" + Environment.UserName + @".lo_";



        /// <summary>
        /// Appends one line to the per-user log. The caller's file, member and line are filled in
        /// by the compiler-supplied caller info attributes, so callers pass only the type and the
        /// message. The method always returns 0; failures in file access throw to the caller.
        /// </summary>
        public static uint LogMessage(MessageType messageType, string message, [CallerFilePath] string file = "", [CallerMemberName] string member = "", [CallerLineNumber] int line = 0)

        {

            string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // The folder is the common application data path joined with productName.
            string basePath = commonAppData + System.IO.Path.DirectorySeparatorChar + productName + System.IO.Path.DirectorySeparatorChar;

            string LOGFILEPATH = basePath + LOGFILENAME;

            string OLDLOGFILEPATH = basePath + OLDLOGFILENAME;



            // The file checks, the rotation and the write all run under the lock, so two threads
            // never create, move or write the file at once.
            lock (logLock)

            {

                if (File.Exists(LOGFILEPATH))

                {

                    // Checking the size/time of discovery log file.

                    FileInfo fi = new FileInfo(LOGFILEPATH);

                    // The size is checked before the write, so the file can end up somewhat above
                    // the limit by the size of one line.
                    if (fi.Length > LOGFILESIZE)

                    {

                        // if the log file size has exceeded the limit, create a new empty one

                        string OLDLOGFILE = basePath + OLDLOGFILENAME;

                        if (File.Exists(OLDLOGFILE))

                        {

                            File.Delete(OLDLOGFILE);

                        }

                        // The old generation is deleted first because File.Move fails when the
                        // target exists. Afterwards the main path is free, and the StreamWriter
                        // below creates a new file there.
                        File.Move(LOGFILEPATH, OLDLOGFILE);

                    }

                }

                else

                {

                    // The folder and the empty file are created only on a first write, when no log
                    // file exists yet.
                    if (!Directory.Exists(basePath))

                    {

                        Directory.CreateDirectory(basePath);

                    }



                    File.Create(LOGFILEPATH).Close();



                    //Set security setting for this file where the platform has ACLs (Mono has none)

                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)

                    {

                    FileSecurity fs = File.GetAccessControl(LOGFILEPATH);

                    // Grants the "Everyone" group full control on the new file, so other users on
                    // the machine can also open it.
                    fs.AddAccessRule(new FileSystemAccessRule("Everyone",

                                                            FileSystemRights.FullControl,

                                                            AccessControlType.Allow));



                    File.SetAccessControl(LOGFILEPATH, fs);

                    }

                }




                // Opens in append mode, which creates the file if rotation just moved it away.
                using (StreamWriter sw = new StreamWriter(LOGFILEPATH, true))

                {

                    using (TextWriterTraceListener log = new TextWriterTraceListener(sw))

                    {

                        // Trace.Listeners is global, so while this listener is registered the line
                        // also reaches every other listener in it, including the default one.
                        Trace.Listeners.Add(log);



                        Trace.WriteLine(DateTime.Now.ToString(DateTimeFormatInfo.InvariantInfo) + ':' + DateTime.Now.ToString("fff ")



                                + " {v" + GetVersion() + "}" + "  [" + messageType.ToString() + "] " + message

                             + " [" + Path.GetFileName(file) + "." + member + "." + line.ToString() + "]");



                        log.Flush();

                        // Removing the listener before it is disposed keeps later Trace output
                        // from going to a closed writer.
                        Trace.Listeners.Remove(log);

                    }

                }

            }



            return 0;

        }



        public static void LogWindowStateMessage(string windowTitle, WindowStatus windowStatus)

        {

            string logMsg = string.Empty;

            // Only Opened and Closed are logged; any other status writes nothing.
            switch (windowStatus)

            {

                case WindowStatus.Opened:

                    logMsg = windowTitle + " window was opened.";

                    LogMessage(MessageType.Info, logMsg);

                    break;

                case WindowStatus.Closed:

                    logMsg = windowTitle + " window was closed.";

                    LogMessage(MessageType.Info, logMsg);

                    break;

            }

        }



        public static string GetVersion()

        {

            // Reads the Win32 file version of the executing assembly's file; it can differ from
            // AssemblyVersion.
            FileVersionInfo fi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            return fi.FileVersion;

        }



        /// <summary>

        /// Gets Process Id of SCCM Console process.

        /// </summary>

        /// <returns>Process Id</returns>

        public static int GetSCCMConsoleProcessID()

        {

            // The extension runs inside the console, so the current process is the console
            // process.
            return Process.GetCurrentProcess().Id;

        }



        /// <summary>

        /// Can User Read DASH Table on Server

        /// </summary>

        /// <param name="smsServerName"></param>

        /// <returns></returns>

        public static bool CanUserReadDASHTable(string smsServerName)

        {

            return false;

        }



        /// <summary>

        /// Is User Permission Check Enabled

        /// </summary>

        /// <param name="smsServerName"></param>

        /// <returns></returns>

        public static bool IsUserPermissionCheckEnabled(string smsServerName)

        {

            return false;

        }



        /// <summary>
        /// Starts the program hidden and without a shell. Returns true with the process in
        /// application, or false with application set to null after showing an error box. A null or
        /// empty name counts as a failure.
        /// </summary>
        public static bool LaunchApplication(string appName, string args, ref Process application)

        {

            bool retValue = true;

            string message = string.Empty;

            try

            {

                if (appName == null || appName.Length == 0)

                {

                    message = "Please specify name of the application to launch";

                    retValue = false;

                }

                else

                {

                    ProcessStartInfo startInfo = new ProcessStartInfo();

                    // CreateNoWindow and the hidden window style together keep a console window
                    // from appearing for the started program.
                    startInfo.CreateNoWindow = true;

                    startInfo.FileName = appName;

                    if (args == null || args.Length == 0)

                    {

                        startInfo.Arguments = string.Empty;

                    }

                    else

                    {

                        startInfo.Arguments = args;

                    }

                    // With shell execution off, appName must be an executable that can be resolved
                    // directly; documents or shell verbs are not opened.
                    startInfo.UseShellExecute = false;

                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    application = Process.Start(startInfo);

                    retValue = true;

                }

            }

            catch (Exception e)

            {

                StringBuilder errMsg = new StringBuilder();

                errMsg.AppendLine("Unable to launch application " + appName);

                errMsg.AppendLine("Reason : " + e.Message);

                message = errMsg.ToString();

                LogMessage(MessageType.Error, message);

                LogMessage(MessageType.Error, e.Message);

                LogMessage(MessageType.Error, e.StackTrace);

                retValue = false;

            }

            // Both the empty-name case and a thrown exception end here, so the user always sees a
            // dialog on failure.
            if (retValue == false)

            {

                MessageBox.Show(message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                application = null;

            }

            return retValue;

        }



        /// <summary>
        /// Selects the resource set by the current culture. "ja-JP", compared without regard to
        /// case, gets its own resource base name; every other culture uses the default set. It must
        /// run before any Localize call.
        /// </summary>
        public static void SetResourceManager()

        {

            if (string.Compare(CultureInfo.CurrentCulture.Name, "ja-JP", true) == 0)

            {

                rm = new ResourceManager("DashUI.Properties.Resources_ja-jp", typeof(Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox.Configuration).Assembly);

            }

            else

            {

                rm = new ResourceManager("DashUI.Properties.Resources", typeof(Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox.Configuration).Assembly);

            }

        }



        public static string Localize(string localizableString)

        {

            // ResourceManager.GetString returns null for an unknown key, so callers that
            // concatenate the result get empty text for it.
            return rm.GetString(localizableString);

        }



        /// <summary>
        /// Returns the name of a domain controller for the current domain, or null when the
        /// computer is not in a domain or no controller can be found. Only the two Active Directory
        /// exception types are handled; others propagate.
        /// </summary>
        public static string GetDomainController()

        {

            Domain domain;



            try

            {

                // Fails with ActiveDirectoryObjectNotFoundException or
                // ActiveDirectoryOperationException when there is no domain context, such as on a
                // workgroup machine.
                domain = Domain.GetCurrentDomain();

            }

            catch (ActiveDirectoryObjectNotFoundException ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                return null;

            }

            catch (ActiveDirectoryOperationException ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                return null;

            }



            try

            {

                // Returns the first controller the locator finds; which one that is can vary from
                // call to call.
                return domain.FindDomainController().Name;

            }

            catch (ActiveDirectoryObjectNotFoundException ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                return null;

            }

            catch (ActiveDirectoryOperationException ex)

            {

                LogMessage(MessageType.Error, ex.Message);

                return null;

            }

        }





        /// <summary>
        /// Sends a status record to the provider on the site server and then writes the message to
        /// the local log. The result of the provider call is not checked, so a failed send still
        /// leaves the local entry.
        /// </summary>
        public static void LogToConsole(EventSeverity eve, string message)
        {
            const string CMD_SEND_SERVER_LOG = "Log-SCCMStatus";
            
            // The request has two elements: the command name in element 0 and the serialized log
            // record in element 1.
            string[] Request = new string[2];

            Request[0] = CMD_SEND_SERVER_LOG;

            CSCCMLog log = new CSCCMLog();

            // Forms host.domain from USERDNSDOMAIN; when that variable is not set, the null adds
            // nothing and the name ends with a bare dot.
            log.Hostname = Dns.GetHostName() + "." + Environment.GetEnvironmentVariable("USERDNSDOMAIN");
            log.Severity = eve;
            log.Message = message;
            log.Username = Environment.UserDomainName + @"\" + Environment.UserName;
            // SystemName reads the shared _pageData, so it has to be set before logging this way.
            log.Machinename = SystemName;

            // The JSON text is written straight into Request[1] through the ref argument.
            JsonParser.JsonSerializable<CSCCMLog>.Serialize(log, ref Request[1]);

            // Uses the single-server path through getSiteServer, which needs _pageData to be set.
            RequestProvider(Request);



            // Any severity other than Info is written to the local log as Error.
            if (eve == EventSeverity.Info)

                LogMessage(MessageType.Info, message);

            else

                LogMessage(MessageType.Error, message);

        }



        /// <summary>

        /// Validates the user input for DASH Image Name field.

        /// This function checks if the name contains "%", "<", ">", " " (space) and other invalid characters

        /// </summary>

        /// <param name="str">name string (e.g. LANLETRA-008776-0001-2964-3924-2233)</param>

        /// <returns>ValidateImageNameField.VALID - Success

        ///         ValidateImageNameField.INVALID_CHARACTERS - Invalid charactes provided

        ///         ValidateImageNameField.INVALID_LENGTH - Invalid length</returns>

        public static int IsValidImageName(string str)

        {

            // The trimmed name must be exactly 32 characters. The length is checked first, so a
            // name of the wrong length is reported as INVALID_LENGTH even if it also holds
            // forbidden characters.
            int validLength = 32;

            // The ASCII round trip replaces each non-ASCII character with '?', which is not in the
            // forbidden list below. A null argument throws ArgumentNullException here.
            str = Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(str));

            str = str.Trim();

            // Length is measured after trimming, so leading or trailing spaces do not count toward
            // the 32 characters.
            if (str.Length != validLength)

            {

                return (int)ValidateImageNameField.INVALID_LENGTH;

            }

            else

            {

                //Validating characters of the name (e.g. LANLETRA-008776-0001-2964-3924-2233)

                if (str.IndexOfAny("%<> !\"^$@&*:,;#~".ToCharArray()) != -1)

                {

                    return (int)ValidateImageNameField.INVALID_CHARACTERS;

                }

            }



            //returnign no error by default.

            return (int)ValidateImageNameField.VALID;

        }

    }

}
