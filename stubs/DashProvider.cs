// Stand-in for the DASH provider on the site server (the DASHService WMI class): one handler per
// command that the plug-in sends as string[] { command, json... }. Every reply is
// string[] { AMPSError json, item json... } over the machines and tables of the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ConsoleHost
{
    public static class DashProvider
    {
        private delegate string[] Handler(JObject data, JObject request, string[] raw);

        private static readonly Dictionary<string, Handler> handlers = new Dictionary<string, Handler>
        {
            { "User-IsAuthorized", IsAuthorized },
            { "Log-SCCMStatus", LogStatus },
            { "Discover-System", DiscoverSystem },
            { "Discover-Collection", DiscoverCollection },
            { "SetScheduledTask", SetScheduledTask },
            { "GetScheduledTasks", GetScheduledTasks },
            { "ModifyScheduledTask", ModifyScheduledTask },
            { "BootStatus-System", BootStatus },
            { "BootChange-System", BootChange },
            { "BootChange-IsDefault", BootChange },
            { "BootChange-IsNext", BootChange },
            { "KVMREnumerate-System", KvmEnumerate },
            { "KVMRStart-System", KvmStart },
            { "KVMRDisable-System", KvmStart },
            { "IPInterfaceEnumerate", IPInterfaces },
            { "TextREnumerate-System", TextEnumerate },
            { "TextRConnect-System", TextConnect },
            { "TextRDisable-System", TextConnect },
            { "Enumerate-DiskWipe", Disks },
            { "WipeDisk", WipeDisk },
            { "check-Unown", Unown },
            { "Unown", Unown },
            { "Inventory-System", Inventory },
            { "RecordLogAll-System", RecordLog },
            { "Get-Settings", (data, request, raw) => data["DASHSettings"] == null ? Reply() : Reply(data["DASHSettings"]) },
        };

        public static string[] Request(string[] request)
        {
            Handler handler;
            if (request == null || request.Length == 0 || !handlers.TryGetValue(request[0], out handler))
            {
                return Fail("Unknown command " + (request != null && request.Length > 0 ? request[0] : ""));
            }
            JObject body = request.Length > 1 && request[1] != null ? JObject.Parse(request[1]) : new JObject();
            return DataFile.Change(data => handler(data, body, request));
        }

        private static string[] Reply(params JToken[] items)
        {
            return new[] { Error(0, null) }.Concat(items.Select(i => i.ToString(Formatting.None))).ToArray();
        }

        private static string[] Fail(string message)
        {
            return new[] { Error(1, message) };
        }

        private static string Error(int code, string message)
        {
            return new JObject { { "ErrorCode", code }, { "ErrorMessage", message } }.ToString(Formatting.None);
        }

        private static JObject System(JObject data, JToken resourceID)
        {
            return DataFile.Table(data, "Systems").OfType<JObject>().FirstOrDefault(s => (long)s["ResourceID"] == (long)resourceID);
        }

        /// <summary>The items of the device's list (its boot configurations, services, disks ...), only the given fields where named.</summary>
        private static string[] List(JObject data, JObject request, string list, params string[] fields)
        {
            JObject system = System(data, request["ResourceID"]);
            return system == null ? Fail("Device " + request["ResourceID"] + " is not known.")
                : Reply((system[list] ?? new JArray()).Select(i => fields.Length == 0 ? i : new JObject(fields.Select(f => new JProperty(f, i[f])))).ToArray());
        }

        /// <summary>The item of the device's list whose key has the value, or null.</summary>
        private static JToken Item(JObject system, string list, string key, JToken value)
        {
            return system == null ? null : (system[list] ?? new JArray()).FirstOrDefault(i => (int)i[key] == (int)value);
        }

        /// <summary>Authorized when the admin with that SID holds the role and has the collection in scope.</summary>
        private static string[] IsAuthorized(JObject data, JObject user, string[] raw)
        {
            user["Authorized"] = DataFile.Table(data, "SMS_Admin").Any(a =>
                (string)a["AdminSid"] == (string)user["UserSID"]
                && (a["Roles"] ?? new JArray()).Any(r => (long)r == (long)user["RoleIdentifier"])
                && (a["CollectionNames"] ?? new JArray()).Any(c => (string)c == (string)user["CollectionName"]));
            return Reply(user);
        }

        private static string[] LogStatus(JObject data, JObject log, string[] raw)
        {
            DataFile.Table(data, "StatusMessages").Add(log);
            return Reply();
        }

        /// <summary>The device's DASH profile; its SMS_R_DASHSystems_2_0_0 row is written too.</summary>
        private static string[] DiscoverSystem(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            if (system == null)
            {
                return Fail("Device " + request["ResourceID"] + " is not known.");
            }
            return Reply(Discover(data, system));
        }

        private static JObject Discover(JObject data, JObject system)
        {
            JObject response = (JObject)(system["DASH"] ?? new JObject { { "DASHCapable", 0 } }).DeepClone();
            if ((bool?)system["Unowned"] == true)
            {
                response["DASHCapable"] = 2;
            }
            response["Hostname"] = system["Hostname"];
            JArray table = DataFile.Table(data, "SMS_R_DASHSystems_2_0_0");
            table.Where(r => (long)r["SystemID"] == (long)system["ResourceID"]).ToList().ForEach(r => r.Remove());
            table.Add(new JObject { { "SystemID", system["ResourceID"] }, { "DASHCapable", response["DASHCapable"] } });
            return response;
        }

        /// <summary>Discovers every member of the collection as Discover-System does.</summary>
        private static string[] DiscoverCollection(JObject data, JObject request, string[] raw)
        {
            JToken collection = DataFile.Table(data, "SMS_Collection").FirstOrDefault(c => (string)c["CollectionID"] == (string)request["CollectionID"]);
            if (collection == null)
            {
                return Fail("Collection " + request["CollectionID"] + " is not known.");
            }
            foreach (JToken member in collection["Members"] ?? new JArray())
            {
                JObject system = System(data, member);
                if (system != null)
                {
                    Discover(data, system);
                }
            }
            return Reply();
        }

        /// <summary>Stores the task (raw[1]) with its parameter (raw[2]), enabled, with a new TaskID.</summary>
        private static string[] SetScheduledTask(JObject data, JObject task, string[] raw)
        {
            JArray tasks = DataFile.Table(data, "ScheduledTasks");
            task["TaskID"] = tasks.Select(t => (int)t["TaskID"]).DefaultIfEmpty(0).Max() + 1;
            task["Status"] = 1;
            task["TaskParam"] = raw.Length > 2 ? raw[2] : null;
            Scheduler.Update(task, DateTime.Now);
            tasks.Add(task);
            return Reply();
        }
    
        /// <summary>Every stored task (Status 0 disabled, 1 enabled, 2 expired, 3 deleted).</summary>
        private static string[] GetScheduledTasks(JObject data, JObject request, string[] raw)
        {
            JArray tasks = DataFile.Table(data, "ScheduledTasks");
            foreach (JObject task in tasks)
            {
                Scheduler.Update(task, DateTime.Now);
            }
            return Reply(tasks.ToArray());
        }

        /// <summary>operation 0 disables, 1 enables, 2 deletes the task.</summary>
        private static string[] ModifyScheduledTask(JObject data, JObject request, string[] raw)
        {
            JObject task = DataFile.Table(data, "ScheduledTasks").OfType<JObject>().FirstOrDefault(t => (int)t["TaskID"] == (int)request["TaskID"]);
            if (task == null)
            {
                return Fail("Scheduled task " + request["TaskID"] + " is not known.");
            }
            switch ((int)request["operation"])
            {
                case 0:
                    task["Status"] = 0;
                    task["NextRunTime"] = "";
                    break;
                case 1:
                    task["Status"] = 1;
                    Scheduler.Update(task, DateTime.Now);
                    break;
                case 2:
                    task.Remove();
                    break;
                default:
                    return Fail("Unknown operation " + request["operation"] + ".");
            }
            return Reply();
        }
    
        /// <summary>One BootConfigEnumerate per boot configuration of the device.</summary>
        private static string[] BootStatus(JObject data, JObject request, string[] raw)
        {
            return List(data, request, "BootConfigurations");
        }

        /// <summary>
        /// BootChange-System sets the configuration's order, BootChange-IsDefault makes it the
        /// default (or not), BootChange-IsNext stores its next flag (1 next, 3 next single use, 2 not).
        /// </summary>
        private static string[] BootChange(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            JToken instance = request["BootInstance"];
            JToken configuration = Item(system, "BootConfigurations", "BootConfigInstance", instance["BootConfigInstance"]);
            if (configuration == null)
            {
                return Fail("Boot configuration " + instance["BootConfigInstance"] + " is not on device " + request["ResourceID"] + ".");
            }
            switch (raw[0])
            {
                case "BootChange-System":
                    configuration["BootDevices"] = instance["BootDevices"];
                    break;
                case "BootChange-IsDefault":
                    foreach (JToken other in system["BootConfigurations"])
                    {
                        other["BootConfigIsDefault"] = other == configuration ? (bool)instance["BootConfigIsDefault"] : (bool)other["BootConfigIsDefault"] && !(bool)instance["BootConfigIsDefault"];
                    }
                    break;
                default:
                    configuration["BootConfigIsNext"] = instance["BootConfigIsNext"];
                    break;
            }
            return Reply();
        }
    
        private static readonly string[] addressFields = { "RedirectionInstance", "RedirectionName", "RedirectionSAPName", "RedirectionProtocol", "MaxCurrentEnabledSAPs", "SharingMode", "RedirectionStatus", "RedirectionSupportedModes" };

        /// <summary>One Address per KVM redirection service of the device.</summary>
        private static string[] KvmEnumerate(JObject data, JObject request, string[] raw)
        {
            return List(data, request, "KVMServices", addressFields);
        }

        /// <summary>KVMRStart-System enables the service and names its viewer; KVMRDisable-System disables it.</summary>
        private static string[] KvmStart(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            JToken service = Item(system, "KVMServices", "RedirectionInstance", request["RedirectionInstance"]);
            if (service == null)
            {
                return Fail("KVM redirection service " + request["RedirectionInstance"] + " is not on device " + request["ResourceID"] + ".");
            }
            bool start = raw[0] == "KVMRStart-System";
            service["RedirectionStatus"] = start ? "Enabled" : "Disabled";
            return !start ? Reply() : Reply(new JObject
            {
                { "Hostname", system["Hostname"] },
                { "RedirectionPort", service["Port"] },
                { "RedirectionProtocol", service["RedirectionProtocol"] },
                { "ExecutableName", service["ExecutableName"] },
            });
        }

        private static string[] IPInterfaces(JObject data, JObject request, string[] raw)
        {
            return List(data, request, "IPInterfaces");
        }
    
        private static readonly string[] textFields = { "RedirectionInstance", "RedirectionSAPName", "RedirectionProtocol", "RedirectionPort", "RedirectionStatusCode", "RedirectionStatus" };

        /// <summary>One TextRedirectionEnumerate per text redirection service (RedirectionStatusCode 2: in use).</summary>
        private static string[] TextEnumerate(JObject data, JObject request, string[] raw)
        {
            return List(data, request, "TextServices", textFields);
        }

        /// <summary>TextRConnect-System takes the service into use and answers how to reach it; TextRDisable-System frees it.</summary>
        private static string[] TextConnect(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            JToken service = Item(system, "TextServices", "RedirectionInstance", request["RedirectionInstance"]);
            if (service == null)
            {
                return Fail("Text redirection service " + request["RedirectionInstance"] + " is not on device " + request["ResourceID"] + ".");
            }
            bool connect = raw[0] == "TextRConnect-System";
            service["RedirectionStatusCode"] = connect ? 2 : 3;
            service["RedirectionStatus"] = connect ? "In Use" : "Available";
            return !connect ? Reply() : Reply(new JObject
            {
                { "RedirectionProtocol", service["RedirectionProtocol"] },
                { "RedirectionPort", service["RedirectionPort"] },
                { "RedirectionUser", service["User"] ?? "" },
                { "RedirectionPassword", service["Password"] ?? "" },
                { "Hostname", system["Hostname"] },
            });
        }
    
        /// <summary>One DiskInfo per disk of the device.</summary>
        private static string[] Disks(JObject data, JObject request, string[] raw)
        {
            return List(data, request, "Disks");
        }

        /// <summary>Enables the wipe of a disk that supports it.</summary>
        private static string[] WipeDisk(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            JToken disk = Item(system, "Disks", "DiskInstance", request["DiskInstance"]);
            if (disk == null)
            {
                return Fail("Disk " + request["DiskInstance"] + " is not on device " + request["ResourceID"] + ".");
            }
            if ((string)disk["DiskWipeSupported"] != "Yes")
            {
                return Fail("Disk wipe is not supported on " + disk["DiskName"] + ".");
            }
            disk["DiskWipeState"] = "Yes";
            return Reply();
        }
    
        /// <summary>
        /// check-Unown answers whether the device supports unowning; Unown removes its provisioning,
        /// so a later discovery finds it DASH capable but unmanaged.
        /// </summary>
        private static string[] Unown(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            if (system == null || (bool?)system["UnownSupported"] != true)
            {
                return Fail("Unown is not supported on device " + request["ResourceID"] + ".");
            }
            if (raw[0] == "Unown")
            {
                system["Unowned"] = true;
            }
            return Reply();
        }

        /// <summary>Records a hardware inventory request on the device.</summary>
        private static string[] Inventory(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            if (system == null)
            {
                return Fail("Device " + request["ResourceID"] + " is not known.");
            }
            DataFile.Table(system, "InventoryRequests").Add(DateTime.Now.ToString("s"));
            return Reply();
        }
    
        /// <summary>The device's record log entries.</summary>
        private static string[] RecordLog(JObject data, JObject request, string[] raw)
        {
            JObject system = System(data, request["ResourceID"]);
            return system == null || system["RecordLog"] == null ? Fail("Device " + request["ResourceID"] + " has no record log.")
                : Reply(system["RecordLog"].ToArray());
        }
    }
}
