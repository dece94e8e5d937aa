using System;
using System.Runtime.Serialization;

namespace LorlaLia.Infrastructure.Implementations
{
[Serializable()]
public class BasicSettingsApplicationInfrastructureNotImplementedException : Exception
{
	public BasicSettingsApplicationInfrastructureNotImplementedException() : base() { }
	public BasicSettingsApplicationInfrastructureNotImplementedException(string message) : base(message) { }
	public BasicSettingsApplicationInfrastructureNotImplementedException(string message, System.Exception inner) : base(message, inner) { }

	// A constructor is needed for serialization when an 
	// exception propagates from a remoting server to the client.  
	protected BasicSettingsApplicationInfrastructureNotImplementedException(SerializationInfo info,
		StreamingContext context) : base(info, context) { }
}
}
