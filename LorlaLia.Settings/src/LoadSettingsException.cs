/*
 * Reports a failure while loading settings; it carries only a message, plus the protected
 * constructor used when the exception is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Settings
{
  [Serializable]
  public class LoadSettingsException : Exception
  {
    #region Construction

    public LoadSettingsException(string message)
      : base(message)
    { }

    protected LoadSettingsException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }

    #endregion Construction
  }
}
