/*
 * Holds two strings that Json.NET writes and reads under the JSON names newMachineCode and
 * licenseCode.
 */
using Newtonsoft.Json;

namespace Licensing
{
   public sealed class LicenseActivationRequest
   {
        #region Properties

        [JsonProperty (PropertyName = "newMachineCode")]         
        public string NewMachineCode { get; set; }

        [JsonProperty (PropertyName = "licenseCode")]         
        public string LicenseCode { get; set; }             

        #endregion
   }
}
