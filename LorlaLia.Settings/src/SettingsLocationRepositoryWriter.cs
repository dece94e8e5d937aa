/*
 * Saves the location wrapper's two current values as a small XML file at the settings-location
 * path, in the shape SettingsLocationRepositoryReader looks for. The file has a SettingsLocation
 * root with UseExtendedPath and FilePath children.
 */
using System.Xml.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Settings
{
   public class SettingsLocationRepositoryWriter : ISettingsLocationRepositoryWriter
   {
      private readonly ILorlaLiaXElement lorlaLiaXElement;
      private readonly ILorlaLiaEnvironment environment;
      private readonly ISettingsLocationWrapper settingsLocationWrapper;

      public SettingsLocationRepositoryWriter(ILorlaLiaXElement lorlaLiaXElement, ILorlaLiaEnvironment environment, ISettingsLocationWrapper settingsLocationWrapper)
      {
         this.lorlaLiaXElement = lorlaLiaXElement;
         this.environment = environment;
         this.settingsLocationWrapper = settingsLocationWrapper;
      }

      public void Save()
      {
         var root = new XElement("SettingsLocation");

         // LINQ to XML writes the bool as "true" or "false", and a null path gives an empty
         // CustomSettingsFileLocation element.
         root.Add(new XElement("UseCustomSettingsLocation", settingsLocationWrapper.UseCustomSettingsLocation));
         root.Add(new XElement("CustomSettingsFileLocation", settingsLocationWrapper.CustomSettingsFileLocation));

         lorlaLiaXElement.Save(root, environment.ApplicationSettingsLocationPath);
      }
   }
}
