namespace LorlaLia.Backup
{
    using System.Collections.Generic;

    public interface IZipFileFactory
    {
        ILorlaLiaZip Create(List<IZipItem> itemsToAdd);
    }
}
