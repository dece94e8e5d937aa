/*
 * Exception type whose constructors pass an optional message and inner exception straight to
 * Exception, adding no fields or behaviour of its own.
 */
using System;

namespace LorlaLia.Domain.Job
{
	[Serializable]
	public class InputItemKeyNotUniqueException : Exception
	{
		public InputItemKeyNotUniqueException()
		{
		}

		public InputItemKeyNotUniqueException(string message) : base(message)
		{
		}

		public InputItemKeyNotUniqueException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Restores the exception from serialized data, which, with the Serializable attribute,
		/// lets it cross serialization boundaries such as AppDomains.
		/// </summary>
		protected InputItemKeyNotUniqueException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{

		}
	}
}
