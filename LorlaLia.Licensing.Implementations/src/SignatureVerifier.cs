/*
 * Confirms a fixed set of five application files all pass FileSignatureVerifier, returning false
 * on the first file that fails.
 */
using LorlaLia.Licensing.Implementations;
using LorlaLia.Licensing.Interfaces;

namespace Licensing
{
    public sealed class SignatureVerifier : ISignatureVerifier
    {
        private readonly IFileSignatureVerifier _fileSignatureVerifier;
        
        public SignatureVerifier(IFileSignatureVerifier fileSignatureVerifier)
        {
            _fileSignatureVerifier = fileSignatureVerifier;
        }

        public bool IsValid()
        {
            var filesToVerify = new System.Collections.Generic.List<string>();

            filesToVerify.Add("LorlaLia.Licensing.Implementations.dll");
            filesToVerify.Add("LorlaLia.Licensing.Interfaces.dll");
            filesToVerify.Add("LorlaLia.CrashUploader.exe");
            filesToVerify.Add("LorlaLia.BIN.exe");
            filesToVerify.Add("LorlaLia.DATA.exe");

            var matched = true;
            // The loop breaks at the first failure, so later files are not checked or logged once
            // one is rejected.
            foreach( var f in filesToVerify)
            {
                if (!_fileSignatureVerifier.Verify(f))
                {
                    matched = false;
                    break;
                }
            }

            // Returns true only when every listed file verified.
            return matched;
        }
    }
}
