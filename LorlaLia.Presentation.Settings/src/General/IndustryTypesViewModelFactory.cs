/*
 * Builds a new IndustryTypesViewModel on each Create call, handing every instance the same
 * ISettingsIndustryTypes received at construction.
 */
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Presentation.Settings.General
{
  public class IndustryTypesViewModelFactory
  {
    private readonly ISettingsIndustryTypes _industryTypes;

    public IndustryTypesViewModelFactory(ISettingsIndustryTypes industryTypes)
    {
      _industryTypes = industryTypes;
    }

    public IndustryTypesViewModel Create()
    {
      return new IndustryTypesViewModel(_industryTypes);
    }
  }
}
