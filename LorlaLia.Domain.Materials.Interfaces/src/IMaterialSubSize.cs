/*
 * Sub-size contract, with length, width, their display strings and a maximum quantity. It declares
 * its own PropertyChanged event, so subscribers can listen through this interface without casting
 * to INotifyPropertyChanged. The factory creates a blank sub-size or copies an existing one.
 */
using System.ComponentModel;

namespace LorlaLia.Domain.Materials.Interfaces
{
    public interface IMaterialSubSize
    {
        event PropertyChangedEventHandler PropertyChanged;
        string LengthString { get; }
        string WidthString { get; }
        double Length { get; set; }
        double Width { get; set; }
        /// <summary>
        /// An int, so quantities are whole numbers.
        /// </summary>
        int MaxQuantity { get; set; }
    }

    public interface IMaterialSubSizeFactory
    {
        IMaterialSubSize CopyExisting(IMaterialSubSize original);
        IMaterialSubSize Create();
    }
}
