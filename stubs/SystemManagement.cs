// Stand-in for System.Management (Mono's throws NotImplementedException): method calls on
// \\SERVER\root\DASH:DASHService go to the DASH provider stand-in, queries on \\SERVER\root\SMS...
// to the SMS Provider stand-in. An unknown SERVER throws ManagementException, as an unreachable
// server does.
using System.Collections;
using System.Collections.Generic;
using ConsoleHost;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementBaseObject(IDictionary<string, object> values = null)
        {
            if (values != null)
            {
                foreach (KeyValuePair<string, object> kv in values)
                {
                    properties[kv.Key] = kv.Value;
                }
            }
        }

        /// <summary>
        /// Reading an unknown property gives null here; the System.Management indexer throws
        /// ManagementException instead.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                return properties.TryGetValue(propertyName, out value) ? value : null;
            }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(IDictionary<string, object> values = null) : base(values)
        {
        }
    }

    /// <summary>A class on a server, \\SERVER\namespace:Class.</summary>
    public class ManagementClass : ManagementObject
    {
        private readonly string server;

        /// <summary>
        /// Only the server part of the path is kept, and the namespace and class are ignored;
        /// System.Management binds to the named class.
        /// </summary>
        public ManagementClass(string path)
        {
            server = Server(path);
        }

        internal static string Server(string path)
        {
            string[] parts = path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length > 0 ? parts[0] : ".";
        }

        internal static void CheckServer(string server)
        {
            if (!SmsProvider.IsKnownServer(server))
            {
                throw new ManagementException("The RPC server " + server + " is unavailable.");
            }
        }

        /// <summary>
        /// Returns an empty object whatever the method is; System.Management returns the method's
        /// declared in-parameters.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            CheckServer(server);
            return new ManagementBaseObject();
        }

        /// <summary>
        /// methodName and options are ignored, and every call goes to DashProvider.Request with the
        /// Request array, while System.Management invokes the named method.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            CheckServer(server);
            ManagementBaseObject result = new ManagementBaseObject();
            result["Response"] = DashProvider.Request((string[])inParameters["Request"]);
            return result;
        }
    }

    public class ManagementScope
    {
        private readonly string path;

        public ManagementScope(string path)
        {
            this.path = path;
        }

        internal string ServerName
        {
            get { return ManagementClass.Server(path); }
        }

        public void Connect()
        {
            ManagementClass.CheckServer(ServerName);
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class WqlObjectQuery : ObjectQuery
    {
        public WqlObjectQuery(string queryString) : base(queryString)
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        internal readonly List<ManagementObject> Items = new List<ManagementObject>();

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            scope.Connect();
            ManagementObjectCollection collection = new ManagementObjectCollection();
            foreach (Dictionary<string, object> row in SmsProvider.Query(scope.ServerName, query.QueryString))
            {
                collection.Items.Add(new ManagementObject(row));
            }
            return collection;
        }

        public void Dispose()
        {
        }
    }
}
