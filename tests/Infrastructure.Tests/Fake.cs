using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Infrastructure.Tests
{
    /// <summary>
    /// A fake of any interface: members answer from a table (a property keeps what was last set),
    /// otherwise with the type's default; every call is recorded.
    /// </summary>
    public class Fake<T> : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();

        public Fake() : base(typeof(T))
        {
            Object = (T)GetTransparentProxy();
        }

        public T Object { get; }

        public List<Tuple<string, object[]>> Calls { get; } = new List<Tuple<string, object[]>>();

        public Fake<T> On(string member, object value)
        {
            return On(member, args => value);
        }

        public Fake<T> On(string member, Func<object[], object> answer)
        {
            _answers[member] = answer;
            return this;
        }

        public IEnumerable<object[]> CallsTo(string member)
        {
            return Calls.Where(c => c.Item1 == member).Select(c => c.Item2);
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var method = (MethodInfo)call.MethodBase;
            var name = method.IsSpecialName ? call.MethodName.Substring(4) : call.MethodName;
            Calls.Add(Tuple.Create(call.MethodName, call.Args));
            if (call.MethodName.StartsWith("set_"))
            {
                var value = call.Args[0];
                _answers[name] = args => value;
            }

            Func<object[], object> answer;
            var result = method.ReturnType == typeof(void) ? null
                : _answers.TryGetValue(name, out answer) ? answer(call.Args)
                : method.ReturnType.IsValueType ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
