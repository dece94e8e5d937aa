using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Materials.Tests
{
    /// <summary>
    /// Stands in for an interface: members answer from the given object's properties (a delegate
    /// answers a method of that name), anything not given reads as its default.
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
            var name = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name;
            object value;
            object result = null;
            if (_members.TryGetValue(name, out value))
                result = value is Delegate ? ((Delegate)value).DynamicInvoke(call.Args) : value;
            else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                result = Activator.CreateInstance(method.ReturnType);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
