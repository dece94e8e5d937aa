using LorlaLia.DateTime.Interfaces;

namespace LorlaLia.DateTime
{
    public class LorlaLiaDateTime : ILorlaLiaDateTime
    {
        public System.DateTime Now()
        {
            return System.DateTime.Now;
        }

        public string GetDateTimeStampNow()
        {
            return Now().ToString("yyyyMMdd_HHmmss");
        }
    }
}
