/*
 * An empty class with only a parameterless constructor, holding no state and doing nothing.
 */
namespace LorlaLia.InputItems.Plugins.Panel
{
    public class EdgingDisplayGenerator
    {
        public EdgingDisplayGenerator()
        {

        }

    }
}
