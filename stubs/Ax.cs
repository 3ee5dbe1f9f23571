// Stand-in for the Dynamics AX business connector (Microsoft.Dynamics.Framework.Reports). No AX server can be
// had here: a session reads the figures from the text file that AX_DATA names, one line per class method,
// "Class.Method|value|value|...", whose values are the container that Call returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Permissions;

namespace Microsoft.Dynamics.Framework.Reports
{
    public class DataMethodAttribute : Attribute { }

    public class AxSessionPermissionAttribute : Attribute
    {
        public AxSessionPermissionAttribute(SecurityAction action) { }
    }

    public static class SessionManager
    {
        public static AxaptaWrapper GetSession()
        {
            string path = Environment.GetEnvironmentVariable("AX_DATA");
            if (string.IsNullOrEmpty(path))
                throw new InvalidOperationException("No AX server: the environment variable AX_DATA names no AX data file.");
            if (!File.Exists(path))
                throw new FileNotFoundException("No AX server: the AX data file " + path + " does not exist.", path);
            var calls = new Dictionary<string, object[]>();
            foreach (string line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0))
            {
                string[] parts = line.Split('|');
                calls[parts[0].Trim()] = parts.Skip(1).Select(Parse).ToArray();
            }
            return new AxaptaWrapper(calls);
        }

        static object Parse(string value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : value;
        }
    }

    public class AxaptaWrapper
    {
        readonly Dictionary<string, object[]> calls;

        internal AxaptaWrapper(Dictionary<string, object[]> calls) { this.calls = calls; }

        public AxaptaObjectWrapper CreateAxaptaObject(string className)
        {
            if (!calls.Keys.Any(k => k.StartsWith(className + ".")))
                throw new ArgumentException("AX has no class " + className);
            return new AxaptaObjectWrapper(className, calls);
        }

        public AxaptaContainerWrapper CreateAxaptaContainer(object container)
        {
            return new AxaptaContainerWrapper((IEnumerable<object>)container);
        }
    }

    public class AxaptaObjectWrapper
    {
        readonly string className;
        readonly Dictionary<string, object[]> calls;

        internal AxaptaObjectWrapper(string className, Dictionary<string, object[]> calls)
        {
            this.className = className;
            this.calls = calls;
        }

        public object Call(string methodName)
        {
            object[] values;
            if (!calls.TryGetValue(className + "." + methodName, out values))
                throw new MissingMethodException(className, methodName);
            return values;
        }
    }

    public class AxaptaContainerWrapper : IEnumerable<object>
    {
        readonly IEnumerable<object> values;

        internal AxaptaContainerWrapper(IEnumerable<object> values) { this.values = values; }

        public IEnumerator<object> GetEnumerator() { return values.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
