/*
 * Copies a FlowDocument by saving its whole content as a XamlPackage into a memory stream, then
 * loading that stream into a new empty document.
 */
using System.Windows;
using System.Windows.Documents;
using System.IO;


namespace LorlaLia.Classes
{
   public sealed class DocumentHelper
    {
       public static FlowDocument Clone( FlowDocument document)
       {

           TextRange range = new TextRange(document.ContentStart, document.ContentEnd);
           MemoryStream stream = new MemoryStream();

           range.Save(stream, DataFormats.XamlPackage);
           // Saving leaves the position at the end, so without this rewind Load would read
           // nothing.
           stream.Position = 0;

           FlowDocument clone = new FlowDocument();
           // This range spans the whole empty clone, so Load fills it with the saved content.
           TextRange cloneRange = new TextRange(clone.ContentStart, clone.ContentEnd);
           cloneRange.Load(stream, DataFormats.XamlPackage);
           return clone;
       }
    }
}
