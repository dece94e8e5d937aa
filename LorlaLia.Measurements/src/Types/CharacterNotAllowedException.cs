/*
 * Serializable exception with the four usual constructors. The protected one rebuilds an instance
 * from serialized data, for example when it crosses an app domain.
 */
using System;
using System.Runtime.Serialization;

namespace LorlaLia.Measurements.Types
{
   [Serializable]
   public class CharacterNotAllowedException : Exception

   {
      public CharacterNotAllowedException()
      {
      }


      public CharacterNotAllowedException(string message) : base(message)


      {
      }


      public CharacterNotAllowedException(string message, Exception inner) : base(message, inner)
      {
      }


      protected CharacterNotAllowedException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }
   }
}
