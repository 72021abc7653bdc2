/*
 * Decides whether a console action applies to a selected machine or machine collection by asking
 * the site server's provider whether the targets are DASH capable. Both check methods first
 * consult a one-entry static cache keyed by object reference. They then make sure
 * ReadDashCapableCheck has loaded the global setting into DashUI.Globals.DashCapableCheck, and
 * query per-target data only when that setting is on. Connect opens a WqlConnectionManager to the
 * server named by the object's ProviderMachineName value, and each method that receives a
 * connection disposes it. All state is static, so cached answers and the loaded setting are shared
 * by every caller in the process.
 */
using Microsoft.ConfigurationManagement.AdminConsole.Schema;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Windows.Forms;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Static helper; the two public check methods take sender, scope node and action arguments but
    /// read only resultObject.
    /// </summary>
    class DashCapable
    {
        /// <summary>
        /// Last machine object checked by isDashCapableSystem. It is compared by reference, so a
        /// different object for the same machine causes a new query.
        /// </summary>
        private static ResultObjectBase resultObjectCache;
        /// <summary>
        /// Answer for resultObjectCache. It is also set to true when the global check is off,
        /// without resultObjectCache being updated.
        /// </summary>
        private static bool bIsDashCapableCache;

        /// <summary>
        /// Last collection object checked by isDashCapableCollection, also compared by reference.
        /// </summary>
        private static ResultObjectBase resultObjectCollectionCache;
        /// <summary>
        /// Answer for resultObjectCollectionCache, following the same rules as bIsDashCapableCache.
        /// </summary>
        private static bool bIsDashCapableCollectionCache;

        /// <summary>
        /// Set once the global setting has been read, or once the read failed with an exception. It
        /// stays false when no site server name or connection was available, so the next check
        /// retries the read.
        /// </summary>
        private static bool bReadDashCapableCheck;

        public static bool isDashCapableSystem(Object sender, ScopeNode scopeNode,
            ActionDescription action, ResultObjectBase resultObject)
        {
            // If the same object is being passed in referring to the same machine, return cached value.
            if (resultObjectCache != null && resultObjectCache == resultObject)
            {
                return bIsDashCapableCache;
            }

            if (!bReadDashCapableCheck)
            {
                // If this read cannot connect, DashUI.Globals.DashCapableCheck keeps whatever
                // value it had before.
                ReadDashCapableCheck(resultObject);
            }

            //If global "Crawl only DASH Capable machines" is off, just return true
            if (!DashUI.Globals.DashCapableCheck)
            {
                // The object is not cached on this path, so every call while the check is off
                // comes back here, but it runs no query.
                bIsDashCapableCache = true;
                return bIsDashCapableCache;
            }

            // Caching the object before the lookups means a failure below (missing property,
            // unparsable ID, no connection) is remembered as false for this same object.
            resultObjectCache = resultObject;
            bIsDashCapableCache = false;

            // getPropertyValue casts resultObject to WqlResultObjectBase, so any other kind of
            // object throws InvalidCastException here.
            string resourceID = getPropertyValue("ResourceID", resultObject);
            string siteServer = getProviderMachineName(resultObject);

            if (resourceID == null || siteServer == null)
            {
                bIsDashCapableCache = false;
                return false;
            }

            long systemId;
            // Parsing to long means only a number is placed into the WQL text below. For example,
            // "16777220" becomes 16777220, while "abc" returns false.
            if (!long.TryParse(resourceID, out systemId))
            {
                bIsDashCapableCache = false;
                return false;
            }

            WqlConnectionManager mg = Connect(siteServer);
            if (mg != null)
            {
                string q = "select DASHCapable from SMS_R_DASHSystems_2_0_0 where SystemID = " + systemId;
                int count = 0;
                try
                {
                    //In normal scenario only one result will show up for above query
                    foreach (IResultObject resultObj in mg.QueryProcessor.ExecuteQuery(q))
                    {
                        // One row with DASHCapable equal to 1 is enough: count becomes 1 and the
                        // loop stops. Any other value, such as 2, is not counted.
                        if (resultObj["DASHCapable"].IntegerValue == 1)
                        {
                            count++; 
                            break;
                        }
                    }
                }
                catch (SmsException ex)
                {
                    // A provider error is logged and reported as not capable instead of being
                    // thrown.
                    count = 0;
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);
                }
                finally
                {
                    // Any other exception type leaves the method, after the connection is released.
                    mg.Dispose();
                }

                if (count != 0)
                {
                    bIsDashCapableCache = true;
                }
                else
                {
                    bIsDashCapableCache = false;
                }

                return bIsDashCapableCache;
            }

            // Connect returned null, and that is cached as false for this object.
            bIsDashCapableCache = false;
            return bIsDashCapableCache;
        }

        /* Reads the Global DASH Capable Check from DB the first time */
        public static void ReadDashCapableCheck (ResultObjectBase resultObject )
        {
            const string settingsClass = "SMS_R_DASHSettings_2_0_0";

            string siteServer = getProviderMachineName(resultObject);

            if (siteServer == null)
            {
                //So that it will try again. In case the site server needs to be fixed.
                bReadDashCapableCheck = false;
                //Default, crawl DASH Capable machines only
                DashUI.Globals.DashCapableCheck = true;
                return;
            }

            WqlConnectionManager mg = Connect(siteServer);
            if (mg != null)
            {
                string q = "select DASHCapableCheck from " + settingsClass;
                try
                {
                    //In normal scenario only one result will show up for above query
                    foreach (IResultObject resultObj in mg.QueryProcessor.ExecuteQuery(q))
                    {
                        // Only the first row is read: 0 turns the filter off and any other value
                        // turns it on. With no rows the global keeps its previous value, yet the
                        // read is still marked done.
                        if (resultObj["DASHCapableCheck"].IntegerValue == 0)
                        {
                            DashUI.Globals.DashCapableCheck = false;
                            break;
                        }
                        else
                        {
                            DashUI.Globals.DashCapableCheck = true;
                            break;
                        }
                    }

                    //Mark as done, to not check everytime
                    bReadDashCapableCheck = true;

                    utils.LogMessage(MessageType.Info, "Completed reading Dash Capable from SMS class."); 

                }
                catch (SmsException ex)
                {
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);

                    //Ignore this exception, assume it's true and not to try again the next time.
                    
                    bReadDashCapableCheck = true;

                    DashUI.Globals.DashCapableCheck = true;
                    utils.LogMessage(MessageType.Info,"Unable to read DASH Capable check. SMS Exception received, so setting to default read DASH capable status.");
                }
                catch (Exception)
                {
                    // Any other exception is handled like an SmsException, but its message is not
                    // logged.
                    bReadDashCapableCheck = true;

                    DashUI.Globals.DashCapableCheck = true;
                    utils.LogMessage(MessageType.Info, "Unable to read DASH Capable check, so setting to default read DASH capable status.");
                }  

                // Reached after either outcome, since both catch blocks swallow the exception.
                // When Connect returns null nothing is marked as read, so the next call tries
                // again.
                mg.Dispose();
            }
        }

        public static bool isDashCapableCollection(Object sender, ScopeNode scopeNode,
            ActionDescription action, ResultObjectBase resultObject)
        {
            // If the same object is being passed in referring to the same machine collection, return cached value.
            if (resultObjectCollectionCache != null && resultObjectCollectionCache == resultObject)
            {
                return bIsDashCapableCollectionCache;
            }

            if (!bReadDashCapableCheck)
            {
                ReadDashCapableCheck(resultObject);
            }

            //If global "Crawl only DASH Capable machines" is off, just return true
            if (!DashUI.Globals.DashCapableCheck)
            {
                bIsDashCapableCollectionCache = true;
                return bIsDashCapableCollectionCache;
            }


            resultObjectCollectionCache = resultObject;
            bIsDashCapableCollectionCache = false;

            // The collection ID is held in resourceID and later spliced into a WMI class name.
            string resourceID = getPropertyValue("CollectionID", resultObject);
            string siteServer = getProviderMachineName(resultObject);

            if (resourceID == null || siteServer == null)
            {
                // This early return leaves the cached answer at the false set just above.
                return false;
            }

            // Only letters and digits are accepted, because the ID becomes part of the class name
            // SMS_CM_RES_COLL_ followed by the ID. An empty ID passes this loop unchanged.
            foreach (char c in resourceID)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    return false;
                }
            }

            WqlConnectionManager mg = Connect(siteServer);
            if (mg != null)
            {
                // Joins the collection's member class to the DASH systems class on ResourceId =
                // SystemID and counts members whose DASHCapable is non-zero. For example, three
                // such members give a Count of 3.
                string q = "select COUNT(*) from SMS_CM_RES_COLL_" + resourceID + " inner join SMS_R_DASHSystems_2_0_0 on SMS_R_DASHSystems_2_0_0.SystemID = SMS_CM_RES_COLL_" + resourceID + ".ResourceId where SMS_R_DASHSystems_2_0_0.DASHCapable != 0";
                int count = 0;
                try
                {
                    //In normal scenario only one result will show up for above query
                    foreach (IResultObject resultObj in mg.QueryProcessor.ExecuteQuery(q))
                    {
                        // The count arrives in a property named Count. If several rows come back,
                        // the last one wins.
                        count = resultObj["Count"].IntegerValue;
                    }
                }
                catch (SmsException ex)
                {
                    count = 0;
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);
                }
                catch (Exception ex)
                {
                    // Unlike isDashCapableSystem, every exception type is caught here, so the
                    // connection is always disposed below and the answer becomes false.
                    count = 0;
                    utils.LogMessage(MessageType.Error, ex.Message);
                    utils.LogMessage(MessageType.Error, ex.StackTrace);
                }

                mg.Dispose();

                // Any non-zero count means at least one member of the collection is DASH capable.
                if (count != 0)
                {
                    bIsDashCapableCollectionCache = true;
                }
                else
                {
                    bIsDashCapableCollectionCache = false;
                }

                return bIsDashCapableCollectionCache;
            }

            bIsDashCapableCollectionCache = false;
            return bIsDashCapableCollectionCache;
        }

        /// <summary>
        /// Scans the object's named values for the first key that CompareTo reports equal to
        /// ProviderMachineName and returns its value as text, or null when there is none.
        /// </summary>
        private static string getProviderMachineName(ResultObjectBase resultObject)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, object> kvRow in resultObject.NamedValueDictionary)
            {
                if (kvRow.Key.CompareTo("ProviderMachineName") == 0)
                {
                    return kvRow.Value.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup over the WQL property list, which maps names to string values; returns null
        /// when propName is absent.
        /// </summary>
        private static string getPropertyValue(string propName, ResultObjectBase resultObject)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvRow in ((WqlResultObjectBase)resultObject).PropertyList)
            {
                if (kvRow.Key.CompareTo(propName) == 0)
                {
                    return kvRow.Value.ToString();
                }
            }

            return null;
        }

        /// <summary>
        /// Connect to the ConfigMgr server
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public static WqlConnectionManager Connect(string serverName)
        {
            WqlConnectionManager connection = null;
            try
            {
                // The manager starts with an empty named-values dictionary before connecting to
                // serverName. SmsException and UnauthorizedAccessException become null after
                // logging, while other exception types propagate to the caller.
                SmsNamedValuesDictionary namedValues = new SmsNamedValuesDictionary();
                connection = new WqlConnectionManager(namedValues);

                if (connection.Connect(serverName))
                {
                    return connection;
                }
                else
                {
                    // A connection that is not returned is released here.
                    connection.Dispose();
                    return null;
                }
            }
            catch (SmsException ex)
            {
                if (connection != null)
                    connection.Dispose();
                string errMsg = "Failed to Connect. Error: ";
                utils.LogMessage(MessageType.Error, errMsg);
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                // MessageBox.Show is modal, so the check does not return until the user closes the
                // box.
                MessageBox.Show(errMsg + ex.Message);
                return null;
            }
            catch (UnauthorizedAccessException ex)
            {
                if (connection != null)
                    connection.Dispose();
                string errMsg = "Failed to authenticate. Error:";
                utils.LogMessage(MessageType.Error, errMsg);
                utils.LogMessage(MessageType.Error, ex.Message);
                utils.LogMessage(MessageType.Error, ex.StackTrace);
                MessageBox.Show(errMsg + ex.Message);
                return null;
            }
        }

    }
}
