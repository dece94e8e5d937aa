using System;
using System.Reflection;
using LorlaLia.Interfaces;

namespace LorlaLia.Services
{
    public class LorlaLiaVersion:IVersion
    {
        private readonly Version _version;

        public LorlaLiaVersion()
        {
            _version = Assembly.GetExecutingAssembly().GetName().Version;
        }

        public LorlaLiaVersion(Version version)
        {
            _version = version;
        }

        public decimal CompareTo(IVersion compare)
        {
            var major = Major.CompareTo(compare.Major);
            var minor = Minor.CompareTo(compare.Minor);
            var build = Build.CompareTo(compare.Build);
            var revision = Revision.CompareTo(compare.Revision);

            if (major != 0) return major;
            if (minor != 0) return minor;
            if (build != 0) return build;
            if (revision != 0) return revision;
            return 0;
        }

        public int Major
        {
            get { return _version.Major; }
        }

        public int Minor
        {
            get { return _version.Minor; }
        }

        /// <summary>
        /// Version reports -1 for Build and Revision when they were not given, so ToString then
        /// prints -1 and such a version sorts below one whose part is 0.
        /// </summary>
        public int Build
        {
            get { return _version.Build; }
        }

        public int Revision
        {
            get { return _version.Revision; }
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", this.Major, this.Minor, this.Build, this.Revision);
        }
    }
}
