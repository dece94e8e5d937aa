/*
 * Provides the fixed text labels used to tell group, panel, edging and hardware items apart.
 */
namespace LorlaLia.Settings
{
  
  public static class ItemTypeIdentifier
  {
    public static string GroupItem
    {
      get { return "Group"; }
    }

    public static string PanelItem
    {
      get { return "Panel"; }
    }

    public static string EdgingItem
    {
      get { return "Edging"; }
    }

    public static string HardwareItem { get { return "Hardware"; } }
  }
}
