// Stand-in for the Configuration Manager SDK's management provider: WQL connections to the SMS
// Provider and their result objects. Queries go to the SMS Provider stand-in (SmsProvider.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using ConsoleHost;

namespace Microsoft.ConfigurationManagement.ManagementProvider
{
    public class SmsException : Exception
    {
        public SmsException(string message) : base(message)
        {
        }
    }

    public class SmsNamedValuesDictionary : Dictionary<string, object>
    {
    }

    public class ConnectionManagerBase
    {
        public ConnectionManagerBase(SmsNamedValuesDictionary namedValues)
        {
            NamedValueDictionary = namedValues;
        }

        public SmsNamedValuesDictionary NamedValueDictionary { get; private set; }
    }

    /// <summary>A query result (a list of rows), one row, or one property of a row.</summary>
    public interface IResultObject : IEnumerable
    {
        IResultObject this[string propertyName] { get; }
        string StringValue { get; set; }
        int IntegerValue { get; set; }
        bool BooleanValue { get; set; }
        ConnectionManagerBase ConnectionManager { get; }
        void Put();
        void Get();
        IResultObject ExecuteMethod(string methodName, Dictionary<string, object> methodParameters);
    }

    public abstract class ResultObjectBase : IResultObject
    {
        public ConnectionManagerBase ConnectionManager { get; set; }

        public SmsNamedValuesDictionary NamedValueDictionary
        {
            get { return ConnectionManager.NamedValueDictionary; }
        }

        public virtual IResultObject this[string propertyName]
        {
            get { throw new SmsException("not a row: " + propertyName); }
        }

        public virtual string StringValue
        {
            get { throw new SmsException("not a property"); }
            set { throw new SmsException("not a property"); }
        }

        public int IntegerValue
        {
            get { return Convert.ToInt32(StringValue); }
            set { StringValue = value.ToString(); }
        }

        public bool BooleanValue
        {
            get { return Convert.ToBoolean(StringValue); }
            set { StringValue = value.ToString(); }
        }

        public virtual IEnumerator GetEnumerator()
        {
            throw new SmsException("not a query result");
        }

        public virtual void Put()
        {
            throw new SmsException("not a row");
        }

        public virtual void Get()
        {
            throw new SmsException("not a row");
        }

        public virtual IResultObject ExecuteMethod(string methodName, Dictionary<string, object> methodParameters)
        {
            throw new SmsException("not a row");
        }
    }
}

namespace Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine
{
    /// <summary>An object with a class and named properties: a row, or the console's selection.</summary>
    public class WqlResultObjectBase : ResultObjectBase
    {
        public WqlResultObjectBase()
        {
            PropertyList = new Dictionary<string, string>();
        }

        public string ObjectClass { get; set; }
        public string DisplayString { get; set; }
        public Dictionary<string, string> PropertyList { get; private set; }
    }

    /// <summary>One row of an SMS Provider class.</summary>
    public class WqlResultObject : WqlResultObjectBase
    {
        internal Dictionary<string, object> Row = new Dictionary<string, object>();

        public override IResultObject this[string propertyName]
        {
            get { return new WqlPropertyObject(Row, propertyName); }
        }

        public override void Put()
        {
            SmsProvider.Put(ObjectClass, Row);
        }

        public override void Get()
        {
            Row = SmsProvider.Get(ObjectClass, Row);
        }

        public override IResultObject ExecuteMethod(string methodName, Dictionary<string, object> methodParameters)
        {
            return SmsProvider.ExecuteMethod(ObjectClass, methodName, methodParameters);
        }
    }

    /// <summary>The rows that a query returned.</summary>
    public class WqlQueryResultsObject : WqlResultObjectBase
    {
        internal List<IResultObject> Rows = new List<IResultObject>();

        public override IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }
    }

    public class WqlPropertyObject : ResultObjectBase
    {
        private readonly Dictionary<string, object> row;
        private readonly string name;

        internal WqlPropertyObject(Dictionary<string, object> row, string name)
        {
            this.row = row;
            this.name = name;
        }

        public override string StringValue
        {
            get
            {
                object value;
                return row.TryGetValue(name, out value) && value != null ? Convert.ToString(value) : null;
            }
            set { row[name] = value; }
        }
    }

    public class WqlQueryProcessor
    {
        private readonly WqlConnectionManager connection;

        internal WqlQueryProcessor(WqlConnectionManager connection)
        {
            this.connection = connection;
        }

        public IResultObject ExecuteQuery(string query)
        {
            WqlQueryResultsObject results = new WqlQueryResultsObject { ConnectionManager = connection };
            foreach (Dictionary<string, object> row in SmsProvider.Query(connection.Server, query))
            {
                results.Rows.Add(new WqlResultObject { ConnectionManager = connection, Row = row });
            }
            return results;
        }
    }

    public class WqlConnectionManager : ConnectionManagerBase, IDisposable
    {
        public WqlConnectionManager(SmsNamedValuesDictionary namedValues) : base(namedValues)
        {
            QueryProcessor = new WqlQueryProcessor(this);
        }

        public WqlQueryProcessor QueryProcessor { get; private set; }

        internal string Server { get; private set; }

        /// <summary>An unknown server throws, as an unreachable one does.</summary>
        public bool Connect(string serverName)
        {
            SmsProvider.CheckServer(serverName);
            Server = serverName;
            NamedValueDictionary["ProviderMachineName"] = serverName;
            return true;
        }

        public IResultObject CreateInstance(string className)
        {
            return new WqlResultObject { ConnectionManager = this, ObjectClass = className };
        }

        public IResultObject GetInstance(string objectPath)
        {
            WqlResultObject row = new WqlResultObject { ConnectionManager = this };
            row.ObjectClass = SmsProvider.ParsePath(objectPath, row.Row);
            row.Get();
            return row;
        }

        /// <summary>
        /// Always throws in this stub, unlike the SDK, which runs the class method on the SMS
        /// Provider.
        /// </summary>
        public IResultObject ExecuteMethod(string className, string methodName, Dictionary<string, object> methodParameters)
        {
            return SmsProvider.ExecuteMethod(className, methodName, methodParameters);
        }

        public void Dispose()
        {
        }
    }
}
