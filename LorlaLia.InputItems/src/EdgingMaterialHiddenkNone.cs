namespace LorlaLia.Materials
{
    public class EdgingMaterialHiddenkNone
    {
        public static void SetSettingsWrapper()
        {
        }
    }
}
