namespace LorlaLia.InputItems.Plugins.Hardware
{
    /// <summary>
    /// The lower-case type name the hardware factory compares items with. Like the edging factory's
    /// "edging_input" it is not the key hardware items carry ("Input Hardware"), so a hardware item
    /// is copied, not replaced by a blank one.
    /// </summary>
    public static class HardwareJobInputItemPlugin
    {
        public const string HardwareItemTypeIdentifier = "hardware_input";
    }
}
