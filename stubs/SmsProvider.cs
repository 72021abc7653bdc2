// Stand-in for the site server's SMS Provider: answers the WQL that the plug-in sends,
//   select <cols | * | COUNT(*)> from C [inner join C2 on a = b] [where x op literal]
// over the classes of the data file (SMS_CM_RES_COLL_<ID> is the members of that collection),
// and stores the rows that CreateInstance and Put make.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Newtonsoft.Json.Linq;

namespace ConsoleHost
{
    public static class SmsProvider
    {
        /// <summary>
        /// Takes a single comparison after where. The SMS Provider's WQL can join conditions with
        /// AND or OR; here such a condition is not split into two, and the whole rest of the text
        /// becomes one literal.
        /// </summary>
        private static readonly Regex wql = new Regex(
            @"^\s*select\s+(?<cols>.+?)\s+from\s+(?<t1>\w+)" +
            @"(\s+inner\s+join\s+(?<t2>\w+)\s+on\s+(?<a>[\w.]+)\s*=\s*(?<b>[\w.]+))?" +
            @"(\s+where\s+(?<x>[\w.]+)\s*(?<op>!=|<>|<=|>=|=|<|>)\s*(?<lit>.+?))?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex objectPath = new Regex(@"^(?<class>\w+)\.(?<key>\w+)\s*=\s*(?<lit>.+)$");

        /// <summary>The machines that answer: the data file's Site.Servers.</summary>
        public static bool IsKnownServer(string server)
        {
            JToken servers = DataFile.Read()["Site"]?["Servers"];
            return servers != null && servers.Any(s => string.Equals((string)s, server, StringComparison.OrdinalIgnoreCase));
        }

        public static void CheckServer(string server)
        {
            if (!IsKnownServer(server))
            {
                throw new SmsException("Cannot connect to the SMS Provider on " + server + ".");
            }
        }

        public static List<Dictionary<string, object>> Query(string server, string query)
        {
            CheckServer(server);
            Match m = wql.Match(query);
            if (!m.Success)
            {
                throw new SmsException("Invalid query: " + query);
            }
            JObject data = DataFile.Read();
            string t1 = m.Groups["t1"].Value;
            List<Dictionary<string, object>> rows = Rows(data, t1);
            if (m.Groups["t2"].Success)
            {
                string t2 = m.Groups["t2"].Value;
                List<Dictionary<string, object>> joined = new List<Dictionary<string, object>>();
                foreach (Dictionary<string, object> left in rows)
                {
                    foreach (Dictionary<string, object> right in Rows(data, t2))
                    {
                        Dictionary<string, object> row = NewRow();
                        foreach (KeyValuePair<string, object> kv in left)
                        {
                            row[t1 + "." + kv.Key] = row[kv.Key] = kv.Value;
                        }
                        foreach (KeyValuePair<string, object> kv in right)
                        {
                            row[t2 + "." + kv.Key] = row[kv.Key] = kv.Value;
                        }
                        if (Compare(Value(row, m.Groups["a"].Value), "=", Value(row, m.Groups["b"].Value)))
                        {
                            joined.Add(row);
                        }
                    }
                }
                rows = joined;
            }
            if (m.Groups["x"].Success)
            {
                object literal = Literal(m.Groups["lit"].Value);
                rows = rows.Where(r => Compare(Value(r, m.Groups["x"].Value), m.Groups["op"].Value, literal)).ToList();
            }
            string cols = m.Groups["cols"].Value.Trim();
            if (Regex.IsMatch(cols, @"^count\(\s*\*\s*\)$", RegexOptions.IgnoreCase))
            {
                Dictionary<string, object> count = NewRow();
                count["Count"] = rows.Count;
                return new List<Dictionary<string, object>> { count };
            }
            if (cols == "*")
            {
                return rows;
            }
            string[] names = cols.Split(',').Select(c => c.Trim()).ToArray();
            return rows.Select(r =>
            {
                Dictionary<string, object> projected = NewRow();
                foreach (string name in names)
                {
                    projected[name] = Value(r, name);
                }
                return projected;
            }).ToList();
        }

        /// <summary>Stores a row: replaces the row with the same key (its first *ID column), else adds it.</summary>
        public static void Put(string className, Dictionary<string, object> row)
        {
            DataFile.Change(data =>
            {
                JArray table = DataFile.Table(data, className);
                string key = row.Keys.FirstOrDefault(k => k.EndsWith("ID", StringComparison.OrdinalIgnoreCase));
                if (className == "SMS_Collection" && key == null)
                {
                    key = "CollectionID";
                    // New collection IDs come from a fixed prefix and the table's row count plus
                    // one, so a table holding 3 rows gives DSH00004. The SMS Provider builds new
                    // collection IDs from the site code instead.
                    row[key] = "DSH" + (table.Count + 1).ToString("D5");
                }
                JToken existing = key == null ? null : table.FirstOrDefault(t => string.Equals((string)t[key], Convert.ToString(row[key]), StringComparison.OrdinalIgnoreCase));
                existing?.Remove();
                table.Add(JObject.FromObject(row));
                return true;
            });
        }

        /// <summary>Reads back the stored row with the same key as the given one.</summary>
        public static Dictionary<string, object> Get(string className, Dictionary<string, object> row)
        {
            string key = row.Keys.FirstOrDefault(k => k.EndsWith("ID", StringComparison.OrdinalIgnoreCase));
            Dictionary<string, object> stored = key == null ? null : Rows(DataFile.Read(), className)
                .FirstOrDefault(r => Compare(Value(r, key), "=", row[key]));
            if (stored == null)
            {
                throw new SmsException("Not found: " + className);
            }
            return stored;
        }

        /// <summary>Class.Key='value' into the class name and a row holding the key.</summary>
        public static string ParsePath(string path, Dictionary<string, object> row)
        {
            Match m = objectPath.Match(path);
            if (!m.Success)
            {
                throw new SmsException("Invalid object path: " + path);
            }
            row[m.Groups["key"].Value] = Literal(m.Groups["lit"].Value);
            return m.Groups["class"].Value;
        }

        /// <summary>
        /// Every method call throws here, while the SMS Provider runs the methods of its classes.
        /// </summary>
        public static IResultObject ExecuteMethod(string className, string methodName, Dictionary<string, object> parameters)
        {
            throw new SmsException("The stand-in has no method " + className + "." + methodName + ".");
        }

        private static Dictionary<string, object> NewRow()
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        private static List<Dictionary<string, object>> Rows(JObject data, string className)
        {
            if (className.StartsWith("SMS_CM_RES_COLL_", StringComparison.OrdinalIgnoreCase))
            {
                string id = className.Substring("SMS_CM_RES_COLL_".Length);
                JToken collection = (data["SMS_Collection"] ?? new JArray()).FirstOrDefault(c => string.Equals((string)c["CollectionID"], id, StringComparison.OrdinalIgnoreCase));
                if (collection == null)
                {
                    throw new SmsException("Invalid class " + className);
                }
                return (collection["Members"] ?? new JArray()).Select(member =>
                {
                    Dictionary<string, object> row = NewRow();
                    row["ResourceId"] = (long)member;
                    return row;
                }).ToList();
            }
            // A class that is absent from the data gives an empty list here, whereas the SMS
            // Provider reports an invalid class.
            return (data[className] ?? new JArray()).OfType<JObject>().Select(o =>
            {
                Dictionary<string, object> row = NewRow();
                foreach (JProperty p in o.Properties())
                {
                    row[p.Name] = ToValue(p.Value);
                }
                return row;
            }).ToList();
        }

        private static object ToValue(JToken token)
        {
            if (token is JArray)
            {
                return token.Select(t => (string)t).ToArray();
            }
            return ((JValue)token).Value;
        }

        private static object Value(Dictionary<string, object> row, string name)
        {
            object value;
            return row.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>'text' or "text" (with \ escapes), a number, or True/False.</summary>
        private static object Literal(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0])
            {
                return Regex.Replace(text.Substring(1, text.Length - 2), @"\\(.)", "$1");
            }
            bool flag;
            if (bool.TryParse(text, out flag))
            {
                return flag;
            }
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static bool Compare(object value, string op, object literal)
        {
            if (value == null || literal == null)
            {
                return (op == "!=" || op == "<>") ? value != literal : op == "=" && value == literal;
            }
            int order;
            double a, b;
            if (value is bool || literal is bool)
            {
                order = Convert.ToBoolean(value).CompareTo(Convert.ToBoolean(literal));
            }
            else if (double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                && double.TryParse(Convert.ToString(literal, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out b))
            {
                order = a.CompareTo(b);
            }
            else
            {
                order = string.Compare(Convert.ToString(value), Convert.ToString(literal), StringComparison.OrdinalIgnoreCase);
            }
            switch (op)
            {
                case "=": return order == 0;
                case "!=":
                case "<>": return order != 0;
                case "<": return order < 0;
                case ">": return order > 0;
                case "<=": return order <= 0;
                default: return order >= 0;
            }
        }
    }
}
