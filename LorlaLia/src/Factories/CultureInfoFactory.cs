using System.Globalization;

namespace LorlaLia.Factories
{
    public class CultureInfoFactory
    {
        public CultureInfo Create(string name)
        {
            return new CultureInfo(name);
        }
    }
}
