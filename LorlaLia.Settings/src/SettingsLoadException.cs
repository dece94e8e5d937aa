/*
 * Exception type for settings-load failures, with the usual message and inner-exception
 * constructors. The protected constructor rebuilds it when deserialized, as the Serializable
 * attribute requires.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Settings
{
   [Serializable]
   public class SettingsLoadException : Exception
   {
      public SettingsLoadException()
      {
      }

      public SettingsLoadException(string message) : base(message)
      {
      }

      public SettingsLoadException(string message, Exception inner) : base(message, inner)
      {
      }

      protected SettingsLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }
   }
}
