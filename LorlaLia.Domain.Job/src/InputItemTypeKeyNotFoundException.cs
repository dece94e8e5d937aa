/*
 * Exception type that only forwards its optional message and inner exception to Exception, so it
 * carries no extra state beyond the base type.
 */
using System;

namespace LorlaLia.Domain.Job
{
	[Serializable]
	public class InputItemTypeKeyNotFoundException : Exception
	{
		public InputItemTypeKeyNotFoundException()
		{
		}

		public InputItemTypeKeyNotFoundException(string message) : base(message)
		{
		}

		public InputItemTypeKeyNotFoundException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Deserialization constructor used by the runtime when the serialized exception is read
		/// back; all state comes from Exception.
		/// </summary>
		protected InputItemTypeKeyNotFoundException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{

		}
	}
}
