/*
 * Prepares a flow document for printing. It sizes the document to the chosen paper minus fixed
 * margins, then serializes the pages through DocumentPaginatorWrapper into an in-memory XPS
 * package. It returns the fixed document sequence read back from that package. The paper size
 * comes from a print dialog set to the chosen media.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.IO.Packaging;
using System.IO;
using System.Windows.Xps.Serialization;

namespace LorlaLia.Classes
  {
  public sealed class PrintHelper
    {
    public PrintHelper()
      {
      }

    /// <summary>
    /// Builds a print dialog whose ticket requests the given media size and returns the dialog's
    /// printable width and height.
    /// </summary>
    public static Size PageSize(System.Printing.PageMediaSizeName pageMediaSizeName)
      {
      PrintDialog pd = new PrintDialog
        {
        PrintTicket =
          {
          PageMediaSize = new PageMediaSize(pageMediaSizeName),
          }
        };
      Size size = new Size(pd.PrintableAreaWidth, pd.PrintableAreaHeight);

      return size;
      }

    public static IDocumentPaginatorSource PrintConvertFlowDocumentToFixedDocument(FlowDocument document, PageMediaSizeName pageMediaSizeName, string Header)
      {
      // Determine the size of the page we are printing too
      Size margin = new Size(100, 80);
      // Set before serialization, because the wrapper reads this static value each time it draws a
      // header.
      DocumentPaginatorWrapper.PageHeader = Header;

      // Because there is a scroll viewer around the FlowDocument, we need to explicitly change it's size properties  
      //  to the size of the page
      document.PageWidth = PageSize(pageMediaSizeName).Width - margin.Width * 2;

      // In the text box the column width and the ruler offsets  
      // need to be adjusted so the content is visible and correct for printing  

      document.ColumnWidth = PageSize(pageMediaSizeName).Width - margin.Width * 2;

      // Fixed URI for the in-memory package. PackageStore.AddPackage fails if the URI is already
      // mapped, so the old mapping is removed first and each call replaces the previous document.
      string uriString = "memorypackage://PrintDocument.xps";

      // Create a memory IO package and open it for write  
      MemoryStream stream = new MemoryStream();
      // The stream holds the whole XPS output in memory.
      Package package = Package.Open(stream, FileMode.Create, FileAccess.ReadWrite);

      // Make sure no previous package is mapped to this URI  
      PackageStore.RemovePackage(new Uri(uriString));

      // Add the package, remember that the package we're mapping to is the one created  
      // above, stream was written to via the package so it should contain all the info  
      PackageStore.AddPackage(new Uri(uriString), package);

      // Create an object through which the XML will be serialized  
      XpsDocument targetXpsDocument = new XpsDocument(package, CompressionOption.SuperFast, uriString);

      // Create the object that will serialize the xml  
      XpsSerializationManager rsm = new XpsSerializationManager(new XpsPackagingPolicy(targetXpsDocument), false);

      // Get a paginator we can use to construct new pages  
      DocumentPaginator paginator = ((IDocumentPaginatorSource)document).DocumentPaginator;

      // Serialize the FixedDocument, supply the wrapped paginator  
      DocumentPaginatorWrapper wrapper = new DocumentPaginatorWrapper(paginator, PageSize(pageMediaSizeName),
        margin);
      // Each page comes from the wrapper, so the XPS includes the margins, header, background and
      // footer. The wrapper's inner width equals the PageWidth set on the document above, so the
      // inner page matches the width the document was laid out for.
      rsm.SaveAsXaml(wrapper);
      // The sequence is read from the package created and registered above.
      return targetXpsDocument.GetFixedDocumentSequence();
      }
    }
  }
