using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Results.Tests
{
    /// <summary>
    /// Stands in for any interface of the job's inputs: members are read from the given object's properties
    /// (a delegate answers a method of that name), setters store their value, "Items" answers enumeration,
    /// and anything not given reads as its default.
    /// </summary>
    internal class Fake : RealProxy
    {
        private readonly Dictionary<string, object> _members = new Dictionary<string, object>();

        private Fake(Type type, object members) : base(type)
        {
            foreach (var property in members.GetType().GetProperties())
                _members[property.Name] = property.GetValue(members);
        }

        public static T Of<T>(object members)
        {
            return (T)new Fake(typeof(T), members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            var name = method.Name;
            object result = null;
            object value;
            if (name.StartsWith("set_"))
                _members[name.Substring(4)] = call.Args[0];
            else if (_members.TryGetValue(name.StartsWith("get_") ? name.Substring(4) : name, out value))
                result = value is Delegate && !name.StartsWith("get_") ? ((Delegate)value).DynamicInvoke(call.Args) : value;
            else if (_members.TryGetValue("Items", out value) && method.DeclaringType.IsInstanceOfType(value))
                result = method.Invoke(value, call.Args);
            else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                result = Activator.CreateInstance(method.ReturnType);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
