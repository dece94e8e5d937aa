/*
 * Supplies fixed line-thickness and font-size choices, building a fresh list on every call.
 */
using System.Collections.Generic;

namespace LorlaLia.Presentation.Settings.General
{
  public class GeneralSettingsRendering
  {
    

    public GeneralSettingsRendering()
    {
      
    }

    public List<int> GetLineThicknesses()
    {
      var result = new List<int>();
      // Yields 1 to 10 inclusive.
      for (var i = 1; i < 11; i++)
      {
        result.Add(i);
      }

      return result;
    }

    public List<int> GetFontSizes()
    {
      var result = new List<int>();
      // Yields 8 to 100 inclusive, 93 sizes.
      for (var i = 8; i < 101; i++)
      {
        result.Add(i);
      }

      return result;
    }

  }
}
