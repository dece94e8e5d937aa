using System;
using System.Windows;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;

namespace LorlaLia.Factories
{
    /// <summary>
    /// A new WPF resource dictionary; setting Source loads the XAML it names at once, so a missing
    /// file shows as an IOException there.
    /// </summary>
    public class ResourceDictionaryWrapper : IResourceDictionary
    {
        public ResourceDictionaryWrapper()
        {
            ResourceDictionary = new ResourceDictionary();
        }

        public ResourceDictionary ResourceDictionary { get; private set; }

        public Uri Source
        {
            get { return ResourceDictionary.Source; }
            set { ResourceDictionary.Source = value; }
        }
    }
}
