/*
 * Supplies a Layout report to a MEF-composed host, along with the runtime support it reads from.
 * LayoutReport is exported as an IReportType and builds its Layout from the IReportDetails the
 * container passes in. Its tracking name and availability flag are read from byte tables.
 * EmbeddedData and StringPool each fill a static byte array once in their static constructors,
 * from a manifest resource passed through Quarry.Read, and then decode values at given offsets.
 * AssemblyResolver hooks the app domain's assembly and resource resolve events so that an assembly
 * stored as a resource can be loaded from bytes, and calling Touch is enough to run that setup.
 */
namespace App.Landmarks
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Plain holder that pairs an optimized panel with an integer index; it has no behaviour of its
    /// own.
    /// </summary>
    internal sealed class PanelBinding
    {
        public LorlaLia.Optimize.Interfaces.IOptimizedPanel Panel;
        public int Index;

        public PanelBinding(LorlaLia.Optimize.Interfaces.IOptimizedPanel panel, int index)
        {
            this.Panel = panel;
            this.Index = index;
        }
    }

    internal sealed class AssemblyResolver
    {
        /// <summary>
        /// Assembly loaded from resource bytes during static construction; OnResolveLoaded searches
        /// its resource names.
        /// </summary>
        private static readonly Assembly resolvedAssembly;

        static AssemblyResolver()
        {
            // Both handlers are attached before the Assembly.Load call below, so that the load of
            // the made-up name can be answered by OnResolveEmbedded instead of failing.
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(AssemblyResolver.OnResolveLoaded);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver.OnResolveEmbedded);
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string resourceName = AssemblyResolver.GetResourceName(executingAssembly);
            // The name ends in '&', so it is handled by the AssemblyResolve handler above, which
            // returns the assembly built from the embedded resource.
            AssemblyResolver.resolvedAssembly = Assembly.Load(resourceName);
        }

        /// <summary>
        /// Empty on purpose: because the class has an explicit static constructor, the first call
        /// to any static member, this one included, runs that constructor and installs the
        /// handlers.
        /// </summary>
        internal static void Touch()
        {
        }

        /// <summary>
        /// Serves any request whose name starts with this assembly's simple name plus '&amp;'. It
        /// reads the manifest resource of exactly that name, turns it into bytes through
        /// Quarry.Read, and loads an assembly from them. Any other request gets null, so other
        /// resolve handlers or the normal failure can follow.
        /// </summary>
        private static Assembly OnResolveEmbedded(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string resourceName = AssemblyResolver.GetResourceName(executingAssembly);
            if (args.Name.StartsWith(resourceName))
            {
                Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(resourceName);
                byte[] rawAssembly = Quarry.Read(97L, manifestResourceStream);
                return Assembly.Load(rawAssembly);
            }
            return (Assembly)null;
        }

        private static string GetResourceName(Assembly assembly)
        {
            string str1 = assembly.FullName;
            int length = str1.IndexOf(',');
            if (length >= 0)
                str1 = str1.Substring(0, length);
            return string.Concat(str1, (object)'&');
        }

        /// <summary>
        /// Answers resource lookups by returning the loaded resource assembly when one of its
        /// manifest resource names equals the requested name exactly, and null otherwise.
        /// </summary>
        private static Assembly OnResolveLoaded(object sender, ResolveEventArgs args)
        {
            if ((object)AssemblyResolver.resolvedAssembly != null)
            {
                foreach (string strArrayField in AssemblyResolver.resolvedAssembly.GetManifestResourceNames())
                {
                    if (strArrayField == args.Name)
                        return AssemblyResolver.resolvedAssembly;
                }
                return (Assembly)null;
            }
            // Reached only when no assembly was loaded, so this returns null.
            return AssemblyResolver.resolvedAssembly;
        }
    }
}

namespace LorlaLia.Reports.LayoutReport
{
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using App.Landmarks;
    using LorlaLia.Report.Interfaces;

    /// <summary>
    /// MEF discovers this class as an IReportType, and the importing constructor lets the container
    /// supply IReportDetails.
    /// </summary>
    [Export(typeof(IReportType))]
    public class LayoutReport : IReportType
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int copies;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ReportCategory category;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReport report;

        [ImportingConstructor]
        public LayoutReport(IReportDetails reportDetails)
        {
            // Each dependency is passed straight through from reportDetails to Layout in a fixed
            // positional order, so the argument order must match Layout's constructor.
            Report = new Layout(reportDetails.Job, reportDetails.PageSizeFactory, reportDetails.PageMarginFactory, reportDetails.ReportSectionHeaderBuilder, reportDetails.ReportSectionFooterBuilder, reportDetails.RightToLeftText, reportDetails.ArialFontFactory, reportDetails.PhraseFactory, reportDetails.PdfCellFactory, reportDetails.PdfTableFactory, reportDetails.ProcessedJobResultsHolder, reportDetails.OptimizationRenderSettingsGeneralFactory, reportDetails.OptimizationRenderSettings, reportDetails.EdgingDashPatterns, reportDetails.ConvertMeasurementToText, reportDetails.UniqueLayoutDisplayGenerator, reportDetails.SheetPanelsFactory, reportDetails.RenderRectFactory, reportDetails.SelectedUniqueOptimizedSheet, reportDetails.PanelLabelTextDeterminer, reportDetails.SettingsLocalization, reportDetails.NoDataTableBuilder, reportDetails.LorlaLiaEnvironment, reportDetails.PdfCellExtensions, reportDetails.BaseFontFactory);
        }

        public string Name
        {
            get
            {
                return LorlaLia.Languages.Properties.Resources.Layout;
            }
        }

        public string TrackingName
        {
            get
            {
                // The tracking name is the interned string stored at offset 154 of the string
                // pool.
                return StringPool.ReadInternedString(154);
            }
        }

        public bool IsAvailable
        {
            get
            {
                // Reads four bytes at offset 832 of the embedded data; any nonzero value makes the
                // report available.
                return EmbeddedData.ReadInt32(832) != 0;
            }
        }

        public int Copies
        {
            get
            {
                return this.copies;
            }
            set
            {
                this.copies = value;
            }
        }

        public ReportCategory Category
        {
            get
            {
                return this.category;
            }
            private set
            {
                this.category = value;
            }
        }

        public IReport Report
        {
            get
            {
                return this.report;
            }
            private set
            {
                this.report = value;
            }
        }
    }
}

namespace App.Landmarks
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Static byte table loaded once from a manifest resource; the Read methods decode values in
    /// place from given offsets.
    /// </summary>
    internal sealed class EmbeddedData
    {
        internal static readonly byte[] Data;
        internal readonly int DataOffset;

        static EmbeddedData()
        {
            if (EmbeddedData.Data != null)
                return;
            string s = "TWF4Q3V0LlJlcG9ydHMuTGF5b3V0UmVwb3J0JQ==";
            byte[] bytes = Convert.FromBase64String(s);
            s = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            // The resource name comes from the Base64 text decoded as UTF-8; its bytes pass
            // through Quarry.Read before use.
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(s);
            EmbeddedData.Data = Quarry.Read(97L, manifestResourceStream);
        }

        internal static int ReadInt32(int offset)
        {
            // BitConverter reads four bytes starting at offset in the machine's byte order; an
            // offset within three bytes of the end throws.
            return BitConverter.ToInt32(EmbeddedData.Data, offset);
        }

        internal static long ReadInt64(int offset)
        {
            return BitConverter.ToInt64(EmbeddedData.Data, offset);
        }

        internal static float ReadSingle(int offset)
        {
            return BitConverter.ToSingle(EmbeddedData.Data, offset);
        }

        internal static double ReadDouble(int offset)
        {
            return BitConverter.ToDouble(EmbeddedData.Data, offset);
        }

        /// <summary>
        /// Reads a big-endian length prefix of one, two or four bytes, chosen by the top bits of
        /// the first byte. With top bit 0, the byte itself is the length (0 to 127). With bits 10,
        /// the low six bits plus the next byte give it, so 0x81 0x02 gives 258. With bits 11, the
        /// low six bits plus three more bytes give it. It then copies that many bytes to the start
        /// of destination.
        /// </summary>
        internal static void CopyPrefixedBlock(Array destination, int offset)
        {
            int length;
            if (((int)EmbeddedData.Data[offset] & 128) == 0)
            {
                length = (int)EmbeddedData.Data[offset];
                ++offset;
            }
            else if (((int)EmbeddedData.Data[offset] & 64) == 0)
            {
                length = ((int)EmbeddedData.Data[offset] & -129) << 8;
                length |= (int)EmbeddedData.Data[offset + 1];
                offset += 2;
            }
            else
            {
                length = ((int)EmbeddedData.Data[offset] & -193) << 24;
                length |= (int)EmbeddedData.Data[offset + 1] << 16;
                length |= (int)EmbeddedData.Data[offset + 2] << 8;
                length |= (int)EmbeddedData.Data[offset + 3];
                offset += 4;
            }
            // A zero length leaves destination untouched.
            if (length < 1)
                return;
            Buffer.BlockCopy((Array)EmbeddedData.Data, offset, destination, 0, length);
        }
    }

    internal sealed class StringPool
    {
        internal static readonly byte[] Data;

        static StringPool()
        {
            if (StringPool.Data != null)
                return;
            string s = "TWF4Q3V0LlJlcG9ydHMuTGF5b3V0UmVwb3J0JA==";
            byte[] bytes = Convert.FromBase64String(s);
            s = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(s);
            StringPool.Data = Quarry.Read(97L, manifestResourceStream);
        }

        /// <summary>
        /// Uses the same length prefix as CopyPrefixedBlock. For example, a first byte of 0x06
        /// means six bytes follow, which decode as three UTF-16 little-endian characters.
        /// </summary>
        internal static string ReadInternedString(int offset)
        {
            int stringByteCount;
            if (((int)StringPool.Data[offset] & 128) == 0)
            {
                stringByteCount = (int)StringPool.Data[offset];
                ++offset;
            }
            else if (((int)StringPool.Data[offset] & 64) == 0)
            {
                stringByteCount = ((int)StringPool.Data[offset] & -129) << 8;
                stringByteCount |= (int)StringPool.Data[offset + 1];
                offset += 2;
            }
            else
            {
                stringByteCount = ((int)StringPool.Data[offset] & -193) << 24;
                stringByteCount |= (int)StringPool.Data[offset + 1] << 16;
                stringByteCount |= (int)StringPool.Data[offset + 2] << 8;
                stringByteCount |= (int)StringPool.Data[offset + 3];
                offset += 4;
            }
            if (stringByteCount < 1)
                return string.Empty;
            string @string = Encoding.Unicode.GetString(StringPool.Data, offset, stringByteCount);
            // Interning makes repeated reads of the same text return one shared string instance.
            return string.Intern(@string);
        }
    }
}
