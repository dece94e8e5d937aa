using System;

namespace Licensing
{
    internal static class Constants
    {
        internal static string GetRootDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
