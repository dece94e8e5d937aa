/*
 * Defines an attribute whose constructor takes a string and keeps nothing of it.
 */
using System;

namespace Support
{
	internal class AssemblyInfoAttribute : System.Attribute
	{
		public AssemblyInfoAttribute( string str )
		{
		}
	}
}
