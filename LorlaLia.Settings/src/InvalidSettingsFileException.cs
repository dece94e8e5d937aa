/*
 * Signals that a settings file is not valid; the constructors cover the standard exception forms,
 * and the protected one restores the exception when it is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Settings
{
  [Serializable]
  public class InvalidSettingsFileException : Exception
  {
    #region Construction

    public InvalidSettingsFileException()
    { }

    public InvalidSettingsFileException(string message) : base(message)
    { }

    public InvalidSettingsFileException(string message, Exception inner)
      : base(message, inner)
    { }

    protected InvalidSettingsFileException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {}

    #endregion Construction
  }
}
