/*
 * Reads a job file in XML form into an existing IJob. Load checks that the file exists, resets the
 * job through the default-data service, and copies each Details element into the job's client and
 * details. It then turns each Panel element into a blank item from the factory and fills that
 * item. The sheet material UID read from Details is applied to every panel, so the Details loop
 * must run before the Panel query is enumerated. The job's optimization-dirty flag is captured
 * before the load and written back at the end, while LoadLegacy does nothing and Save always
 * throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Job.Xml
{
    /// <summary>
    /// Implements reader, writer and source interfaces, but only Load does any work.
    /// </summary>
    public class XmlLorlaLia1RepositorySource : IJobRepositorySource, IJobRepositoryReader, IJobRepositoryWriter
    {
        /// <summary>
        /// File location fixed at construction, and Load reads this path rather than its own path
        /// argument.
        /// </summary>
        private readonly string path;
        private readonly IGeneratedItemFactory generatedPanelItemFactory;
        private readonly IJobDefaultData jobDefaultData;
        private readonly IExceptionHandler exceptionHandler;

        /// <summary>
        /// Stores its dependencies without null checks, so a null one fails only when Load first
        /// uses it.
        /// </summary>
        public XmlLorlaLia1RepositorySource(string path,
                                          IGeneratedItemFactory generatedPanelItemFactory,
                                          IJobDefaultData jobDefaultData,
                                          IExceptionHandler exceptionHandler)
        {
            this.exceptionHandler = exceptionHandler;
            this.generatedPanelItemFactory = generatedPanelItemFactory;
            this.jobDefaultData = jobDefaultData;
            this.path = path;
        }

        public void Load(IJob job, string path)
        {
            string sheetMaterialUID = string.Empty;
            FileInfo jobFileInfo = new FileInfo(this.path);

            // Throws before the job is touched, so a missing file leaves the job exactly as it was
            // passed in.
            if (false == jobFileInfo.Exists) throw new Exception(Resources.FileNotFound);

            // Defaults are applied first, but each Details string field is then overwritten with
            // "" when its element is absent.
            this.jobDefaultData.Make(job);

            // Malformed XML throws here and is not caught, after the defaults have already been
            // applied.
            var xDoc = XDocument.Load(this.path);

            // Parsing Details first, so that we can add parts later
            var xDetails = xDoc.Descendants("Details").Select(e => new
            {
                ClientName = (string)e.Element("Name"),
                ClientVatNumber = (string)e.Element("VatNumber"),
                ClientPhone = (string)e.Element("Phone"),
                ClientFax = (string)e.Element("Fax"),
                ClientCell = (string)e.Element("Cell"),
                ClientEmail = (string)e.Element("Email"),
                ClientAddress = (string)e.Element("Address"),
                JobDateRequired = (DateTime?)e.Element("DateRequired") ?? DateTime.MinValue,
                JobNotes = (string)e.Element("Notes"),
                JobReference = (string)e.Element("Reference"),
                SheetMat = (string)e.Element("SheetMat"),
                GrainDirection = (string)e.Element("GrainDir"),
                DimensionLights = (string)e.Element("DimensionLights")
            });

            // Enumerating the lazy query runs the casts here, so an unparsable DateRequired throws
            // outside the try below. With two Details elements, the second overwrites every field,
            // including the sheet material UID.
            foreach (var item in xDetails)
            {
                try
                {
                    job.Client.Name = item.ClientName ?? "";
                    job.Client.VatNumber = item.ClientVatNumber ?? "";
                    job.Client.Phone = item.ClientPhone ?? "";
                    job.Client.Fax = item.ClientFax ?? "";
                    job.Client.Cell = item.ClientCell ?? "";
                    job.Client.Email = item.ClientEmail ?? "";
                    job.Client.Address = item.ClientAddress ?? "";
                    job.Details.DateRequired = item.JobDateRequired;
                    job.Details.Notes = item.JobNotes ?? "";
                    job.Details.Reference = item.JobReference ?? "";
                    sheetMaterialUID = item.SheetMat ?? "";
                }
                catch (Exception exception)
                {
                    // An exception during one element's assignments is reported quietly and the
                    // loop moves to the next element. Fields set before the failure keep their new
                    // values.
                    this.exceptionHandler.HandleQuietly(exception);
                }
            }

            // Captured before the panels are processed so that the original flag can be restored
            // after the job is cleaned.
            var isOptimizationDirty = job.IsOptimizationDirty;

            // This query is lazy and captures the local sheetMaterialUID, so it sees the value
            // left by the Details loop. Missing elements give Height 0, Quantity 0 and CanRotate
            // true. The 2 edge UIDs and fallbacks read the same Edge_Length1_UID and
            // Edge_Width1_UID elements as their 1 counterparts.
            var xParts = xDoc.Descendants("Panel").Select(e => new
            {
                Name = (string)e.Element("Name") ?? "",
                Height = (double?)e.Element("Height") ?? 0d,
                Width = (double?)e.Element("Width") ?? 0d,
                CanRotate = (bool?)e.Element("CanRotate") ?? true,
                Quantity = (int?)e.Element("Quantity") ?? 0,
                MaterialUID = sheetMaterialUID ?? "",
                GroovingWidth1 = (string)e.Element("GroovingWidth") ?? "",
                GroovingWidth2 = (string)e.Element("GroovingWidth2") ?? "",
                GroovingLength1 = (string)e.Element("GroovingLength") ?? "",
                GroovingLength2 = (string)e.Element("GroovingLength2") ?? "",
                HolesWidth1 = (string)e.Element("HolesWidth") ?? "",
                HolesWidth2 = (string)e.Element("HolesWidth2") ?? "",
                HolesLength1 = (string)e.Element("HolesLength") ?? "",
                HolesLength2 = (string)e.Element("HolesLength2") ?? "",
                EdgingLength = (string)e.Element("Edge_Length1") ?? "",
                EdgingWidth = (string)e.Element("Edge_Width1") ?? "",

                EdgeLength1MaterialUID = (string)e.Element("Edge_Length1_UID") ?? "",
                EdgeLength2MaterialUID = (string)e.Element("Edge_Length1_UID") ?? "",
                EdgeWidth1MaterialUID = (string)e.Element("Edge_Width1_UID") ?? "",
                EdgeWidth2MaterialUID = (string)e.Element("Edge_Width1_UID") ?? "",

                EdgeLength1MaterialNameFallBack = (string)e.Element("Edge_Length1_UID") ?? "",
                EdgeLength2MaterialNameFallBack = (string)e.Element("Edge_Length1_UID") ?? "",
                EdgeWidth1MaterialNameFallBack = (string)e.Element("Edge_Width1_UID") ?? "",
                EdgeWidth2MaterialNameFallBack = (string)e.Element("Edge_Width1_UID") ?? "",

                MaterialNameFallBack = sheetMaterialUID ?? "",
                Notes = (string)e.Element("Notes") ?? ""
            });

            foreach (var part in xParts)
            {
                // One blank item is created per Panel element, and the cast throws if the factory
                // returns another type.
                var newPanelItem = (IGeneratedPanelItem)this.generatedPanelItemFactory.CreateBlank();

                newPanelItem.Name = part.Name ?? "";
                newPanelItem.Height = part.Height;
                newPanelItem.Width = part.Width;
                newPanelItem.Quantity = part.Quantity;
                newPanelItem.MaterialUID = part.MaterialUID ?? "";

                // A missing CanRotate element defaulted to true above, so it maps to Yes.
                newPanelItem.CanRotate = part.CanRotate ? CanRotateOptions.Yes : CanRotateOptions.No;
                newPanelItem.HolesWidth1 = part.HolesWidth1;
                newPanelItem.HolesWidth2 = part.HolesWidth2;
                newPanelItem.HolesLength1 = part.HolesLength1;
                newPanelItem.HolesLength2 = part.HolesLength2;
                newPanelItem.GroovingWidth1 = part.GroovingWidth1;
                newPanelItem.GroovingWidth2 = part.GroovingWidth2;
                newPanelItem.GroovingLength1 = part.GroovingLength1;
                newPanelItem.GroovingLength2 = part.GroovingLength2;
                newPanelItem.Notes = part.Notes ?? "";
                // "Factory1" sets only the first length edge UID, and "Factory2" sets both. Any
                // other value, including "" for a missing element, leaves the edge UIDs as
                // CreateBlank made them.
                if (part.EdgingLength == "Factory1")
                {
                    newPanelItem.EdgeLength1MaterialUid = part.EdgeLength1MaterialUID ?? "";
                }
                else if (part.EdgingLength == "Factory2")
                {
                    newPanelItem.EdgeLength1MaterialUid = part.EdgeLength1MaterialUID ?? "";
                    newPanelItem.EdgeLength2MaterialUid = part.EdgeLength2MaterialUID ?? "";
                }

                if (part.EdgingWidth == "Factory1")
                {
                    newPanelItem.EdgeWidth1MaterialUid = part.EdgeWidth1MaterialUID ?? "";
                }
                else if (part.EdgingWidth == "Factory2")
                {
                    newPanelItem.EdgeWidth1MaterialUid = part.EdgeWidth1MaterialUID ?? "";
                    newPanelItem.EdgeWidth2MaterialUid = part.EdgeWidth2MaterialUID ?? "";
                }
                // Unlike the edge UIDs, the fallback names are assigned whatever the edging value
                // is.
                newPanelItem.EdgeLength1MaterialNameFallBack = part.EdgeLength1MaterialNameFallBack ?? "";
                newPanelItem.EdgeLength2MaterialNameFallBack = part.EdgeLength2MaterialNameFallBack ?? "";
                newPanelItem.EdgeWidth1MaterialNameFallBack = part.EdgeWidth1MaterialNameFallBack ?? "";
                newPanelItem.EdgeWidth2MaterialNameFallBack = part.EdgeWidth2MaterialNameFallBack ?? "";

                newPanelItem.MaterialNameFallBack = part.MaterialNameFallBack ?? "";
            }

            // MakeJobClean runs after every panel has been processed, and the dirty flag is set
            // only after it.
            job.MakeJobClean(); // Maintain IsOptimizationDirty property
            job.IsOptimizationDirty = isOptimizationDirty;
        }

        /// <summary>
        /// Has an empty body, so calling it leaves the job unchanged.
        /// </summary>
        public void LoadLegacy(IJob job, string path)
        {
        }

        public void Save(IJob job, string path)
        {
            // Writing through this source throws on every call, whatever job or path is given.
            throw new NotSupportedException();
        }
    }
}
