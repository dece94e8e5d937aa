/*
 * Supplies a report plugin that other code finds through MEF, plus helpers that read its strings
 * and flags from data decrypted out of the assembly's manifest resources. JobLayoutReport2 builds
 * a JobLayout report from the parts in IReportDetails. It reads its name pieces through
 * EmbeddedStringTable and its availability flag through EmbeddedBlobReader. Each reader fills its
 * static byte array once, in its static constructor, by opening a named manifest resource and
 * passing it to PayloadDecryptor.TryDecryptPayload. AssemblyBootstrap hooks the app domain's
 * resource and assembly resolve events so that requests for a name derived from this assembly are
 * answered from another decrypted resource.
 */
namespace App.SingletonHolders
{
    using System;
    /// <summary>
    /// Pairs an optimized panel with an integer index; both fields are public and can be reassigned
    /// after construction.
    /// </summary>
    internal sealed class OptimizedPanelSlot
    {
        public LorlaLia.Optimize.Interfaces.IOptimizedPanel Panel;

        public int Index;

        public OptimizedPanelSlot(LorlaLia.Optimize.Interfaces.IOptimizedPanel panel, int index)
        {
            this.Panel = panel;
            this.Index = index;
        }
    }
}

namespace App.SingletonHolders
{
    using System.Reflection;
    internal sealed class AssemblyBootstrap
    {
        private static readonly System.Reflection.Assembly resourceAssembly;

        /// <summary>
        /// The two handlers are registered before Assembly.Load runs. That lets the load of the
        /// derived name fail normal probing and still be satisfied by OnAssemblyResolve; in the
        /// other order the load would find no handler.
        /// </summary>
        static AssemblyBootstrap()
        {
            System.AppDomain.CurrentDomain.ResourceResolve += new System.ResolveEventHandler(OnResourceResolve);
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(OnAssemblyResolve);
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string resourceName = GetResourceName(assembly);
            resourceAssembly = System.Reflection.Assembly.Load(resourceName);
        }

        public AssemblyBootstrap()
        {
        }

        /// <summary>
        /// Has no body. Calling it touches the type, so the static constructor and its event
        /// registration run first.
        /// </summary>
        internal static void Initialize()
        {
        }

        /// <summary>
        /// Answers only names that start with the derived resource name. It returns null for every
        /// other request, so the runtime falls back to other handlers or reports the load failure.
        /// </summary>
        private static System.Reflection.Assembly OnAssemblyResolve(object sender, System.ResolveEventArgs args)
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string resourceName = GetResourceName(assembly);
            if (args.Name.StartsWith(resourceName))
            {
                System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName);
                // The decrypted bytes are loaded as an assembly straight from memory; no file is
                // written.
                byte[] bytes = PayloadDecryptor.TryDecryptPayload(97L, stream);
                return System.Reflection.Assembly.Load(bytes);
            }

            return null;
        }

        private static string GetResourceName(System.Reflection.Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex = name.IndexOf(',');
            if (commaIndex >= 0)
                name = name.Substring(0, commaIndex);
            return name + '&';
        }

        /// <summary>
        /// Returns resourceAssembly only when one of its manifest resource names equals the
        /// requested name exactly (ordinal ==). If the static constructor has not yet assigned the
        /// field, the result is null.
        /// </summary>
        private static System.Reflection.Assembly OnResourceResolve(object sender, System.ResolveEventArgs args)
        {
            if (resourceAssembly != null)
            {
                foreach (string name in resourceAssembly.GetManifestResourceNames())
                    if (name == args.Name)
                        return resourceAssembly;
                return null;
            }

            return resourceAssembly;
        }
    }
}
namespace LorlaLia.Reports.JobLayoutReport2
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Text;
    using global::App.SingletonHolders;
    using global::LorlaLia;
    using global::LorlaLia.Core;
    using global::LorlaLia.Domain.Job;
    using global::LorlaLia.Domain.Job.Interfaces;
    using global::LorlaLia.Domain.Materials.Interfaces;
    using global::LorlaLia.Domain.Optimizer;
    using global::LorlaLia.Domain.Optimizer.Interfaces;
    using global::LorlaLia.Interfaces;
    using global::LorlaLia.Languages;
    using global::LorlaLia.Measurements.Interfaces;
    using global::LorlaLia.Optimize.Interfaces;
    using global::LorlaLia.OptimizationRender;
    using global::LorlaLia.OptimizationRender.Interfaces;
    using global::LorlaLia.Report.Interfaces;
    using global::LorlaLia.Settings.Interfaces;

    /// <summary>
    /// The Export attribute lets a MEF container discover this class as an IReportType.
    /// </summary>
    [Export(typeof(IReportType))]
    public class JobLayoutReport2 : IReportType
    {
        /// <summary>
        /// MEF calls this constructor and supplies the IReportDetails import.
        /// </summary>
        [ImportingConstructor]
        public JobLayoutReport2(IReportDetails reportDetails)
        {
            // Arguments are passed by position. Reordering two of the same type would compile but
            // give JobLayout the wrong dependency.
            this.Report = new JobLayout(reportDetails.Job, reportDetails.PageSizeFactory, reportDetails.PageMarginFactory, reportDetails.ReportSectionHeaderBuilder, reportDetails.ReportSectionFooterBuilder, reportDetails.RightToLeftText, reportDetails.ArialFontFactory, reportDetails.PhraseFactory, reportDetails.PdfCellFactory, reportDetails.PdfTableFactory, reportDetails.ProcessedJobResultsHolder, reportDetails.OptimizationRenderSettingsGeneralFactory, reportDetails.OptimizationRenderSettings, reportDetails.EdgingDashPatterns, reportDetails.ConvertMeasurementToText, reportDetails.UniqueLayoutDisplayGenerator, reportDetails.SheetPanelsFactory, reportDetails.RenderRectFactory, reportDetails.PanelLabelTextDeterminer, reportDetails.SettingsLocalization, reportDetails.NoDataTableBuilder, reportDetails.LorlaLiaEnvironment, reportDetails.PdfCellExtensions, reportDetails.BaseFontFactory);
        }

        public string Name
        {
            get
            {
                // Joins the localized JobLayout text, the string stored at offset 1 of the string
                // table, and the localized LayoutDetails text.
                return string.Concat(global::LorlaLia.Languages.Properties.Resources.JobLayout, EmbeddedStringTable.ReadString(1), global::LorlaLia.Languages.Properties.Resources.LayoutDetails);
            }
        }

        public string TrackingName
        {
            get
            {
                return EmbeddedStringTable.ReadString(154);
            }
        }

        public bool IsAvailable
        {
            get
            {
                // True when the four bytes at offset 856 of the blob, read as an Int32, are
                // non-zero.
                return EmbeddedBlobReader.ReadInt32(856) != 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int copies;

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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ReportCategory category;

        public ReportCategory Category
        {
            get
            {
                return this.category;
            }

            // The private setter means only this class can change the category. Until then it
            // holds the enum's default value.
            private set
            {
                this.category = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReport report;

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

namespace App.SingletonHolders
{
    using System;
    using global::System.Runtime.InteropServices;
    /// <summary>
    /// Offsets passed to the readers are byte positions in the decrypted data array.
    /// </summary>
    internal sealed class EmbeddedBlobReader
    {
        internal static readonly byte[] data;

        internal readonly int Size;

        static EmbeddedBlobReader()
        {
            if (data == null)
            {
                // The resource name is kept as Base64 of UTF-8 text and decoded before lookup.
                string resourceName = "TWF4Q3V0LlJlcG9ydHMuSm9iTGF5b3V0UmVwb3J0MiU=";
                byte[] bytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = PayloadDecryptor.TryDecryptPayload(97L, stream);
            }
        }
        public EmbeddedBlobReader()
        {
        }

        /// <summary>
        /// BitConverter uses the machine's byte order. It throws if fewer than four bytes remain
        /// after offset.
        /// </summary>
        internal static int ReadInt32(int offset)
        {
            return System.BitConverter.ToInt32(data, offset);
        }

        internal static long ReadInt64(int offset)
        {
            return System.BitConverter.ToInt64(data, offset);
        }

        internal static float ReadSingle(int offset)
        {
            return System.BitConverter.ToSingle(data, offset);
        }

        internal static double ReadDouble(int offset)
        {
            return System.BitConverter.ToDouble(data, offset);
        }

        /// <summary>
        /// Reads a variable-length prefix at offset. A clear top bit means a one-byte length of 0
        /// to 127. Top bits 10 mean a two-byte length using 14 bits, and top bits 11 mean a
        /// four-byte length using 30 bits. For example, 0x81 0x02 gives (0x01 &lt;&lt; 8) | 0x02 =
        /// 258, and the block starts at offset + 2.
        /// </summary>
        internal static void ReadBlock(System.Array destination, int offset)
        {
            int length = 0;
            if ((data[offset] & 128) == 0)
            {
                length = data[offset];
                offset++;
            }
            else if ((data[offset] & 64) == 0)
            {
                length = (data[offset] & ~128) << 8;
                length |= data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (data[offset] & ~192) << 24;
                length |= data[offset + 1] << 16;
                length |= data[offset + 2] << 8;
                length |= data[offset + 3];
                offset += 4;
            }

            // A zero length returns at once and leaves the destination untouched.
            if (length < 1)
                return;

            // Copies length bytes into the start of destination. It must be an array of a
            // primitive type with room for at least that many bytes.
            System.Buffer.BlockCopy(data, offset, destination, 0, length);
        }
    }

    /// <summary>
    /// Holds the decrypted string data, read through the same length-prefix layout as
    /// EmbeddedBlobReader.ReadBlock.
    /// </summary>
    internal sealed class EmbeddedStringTable
    {
        internal static readonly byte[] data;

        static EmbeddedStringTable()
        {
            if (data == null)
            {
                string resourceName = "TWF4Q3V0LlJlcG9ydHMuSm9iTGF5b3V0UmVwb3J0MiQ=";
                byte[] bytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = PayloadDecryptor.TryDecryptPayload(97L, stream);
            }
        }
        public EmbeddedStringTable()
        {
        }

        /// <summary>
        /// The decoded length counts bytes, not characters.
        /// </summary>
        internal static string ReadString(int offset)
        {
            int length = 0;
            if ((data[offset] & 128) == 0)
            {
                length = data[offset];
                offset++;
            }
            else if ((data[offset] & 64) == 0)
            {
                length = (data[offset] & ~128) << 8;
                length |= data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (data[offset] & ~192) << 24;
                length |= data[offset + 1] << 16;
                length |= data[offset + 2] << 8;
                length |= data[offset + 3];
                offset += 4;
            }

            if (length < 1)
                return string.Empty;

            // Encoding.Unicode is UTF-16 little-endian, so a length of 10 yields 5 characters.
            string text = System.Text.Encoding.Unicode.GetString(data, offset, length);
            // Interning makes repeated reads of the same offset return one shared string instance.
            return string.Intern(text);
        }
    }
}
