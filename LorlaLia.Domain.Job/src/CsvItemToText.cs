namespace LorlaLia.Domain.Job
{
    /// <summary>
    /// Text of one exported value; a null value is written as an empty field.
    /// </summary>
    public class CsvItemToText
    {
        public string GetItemValue(object item)
        {
            return System.Convert.ToString(item);
        }
    }
}
