/*
 * Loads the three report fonts from the application font folder, collects the file names of any
 * that fail, and shows one message listing them. It then has the base font factory cache the
 * loaded fonts. Each factory's Load returns false when its file is absent, but it still keeps a
 * Helvetica fallback. So a missing font yields a warning, not a missing font object. Because the
 * base font factory copies each factory's current font when its Load runs, that call has to come
 * after the individual loads.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel.Composition;

using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

using Microsoft.Practices.Prism.Events;
using LorlaLia.Interfaces;

#endregion

namespace LorlaLia.Report.FontFactories
{
    /// <summary>
    /// Report font loader.
    /// </summary>
    public class ReportFontLoader : IReportFontLoader
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IEventAggregator _eventAggregator;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly ICode2000FontFactory _code2000FontFactory;
        private readonly IThreeOfNineFontFactory _threeOfNineFontFactory;
        private readonly IBaseFontFactory _baseFontFactory;
        /// <summary>
        /// File names of fonts whose factory Load returned false, in the order the factories are
        /// tried; they are joined into the message text.
        /// </summary>
        private readonly List<string> _fontsNotLoaded;

        /// <summary>
        /// Set by AddFontNotLoaded and checked before publishing, so the message is only shown when
        /// at least one font failed.
        /// </summary>
        private bool _fontMissing;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportFontLoader" /> class.
        /// </summary>
        /// <param name="lorlaLiaEnvironment">Lorlalia environment.</param>
        /// <param name="eventAggregator">Event aggregator.</param>
        /// <param name="arialFontFactory">Arial font factory.</param>
        /// <param name="code2000FontFactory">COde 2000 font factory.</param>
        /// <param name="threeOfNineFontFactory">Three of Nine font factory.</param>
        /// <param name="baseFontFactory">Base font factory.</param>
        public ReportFontLoader(ILorlaLiaEnvironment lorlaLiaEnvironment, IEventAggregator eventAggregator, IArialFontFactory arialFontFactory, ICode2000FontFactory code2000FontFactory, IThreeOfNineFontFactory threeOfNineFontFactory, IBaseFontFactory baseFontFactory)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _eventAggregator = eventAggregator;
            _arialFontFactory = arialFontFactory;
            _code2000FontFactory = code2000FontFactory;
            _threeOfNineFontFactory = threeOfNineFontFactory;
            _eventAggregator = eventAggregator;
            _baseFontFactory = baseFontFactory;
            _fontsNotLoaded = new List<string>();
        }

        /// <summary>
        /// Loads the correct font for the report.
        /// </summary>
        public void Load()
        {
            string fontPath = _lorlaLiaEnvironment.ApplicationFontPath;

            // A false result means the font file was not found under fontPath; the factory has
            // then already fallen back to Helvetica.
            if (!_arialFontFactory.Load(fontPath))
            {
                AddFontNotLoaded(_arialFontFactory);
            }

            if (!_code2000FontFactory.Load(fontPath))
            {
                AddFontNotLoaded(_code2000FontFactory);
            }

            if (!_threeOfNineFontFactory.Load(fontPath))
            {
                AddFontNotLoaded(_threeOfNineFontFactory);
            }

            // All failures go into a single message: if Arial and 3of9 are both missing, the text
            // is ErrorLoadingFonts followed by "Arial.ttf" and "3of9.ttf", each on its own line.
            if (_fontMissing)
            {
                _eventAggregator.GetEvent<DisplayNormalMessageBox>().Publish(Resources.ErrorLoadingFonts + "\r\n" + string.Join("\r\n", _fontsNotLoaded));
            }

            // BaseFontFactory.Load stores what Get returns at this moment, so running it before
            // the factory loads would cache fonts that are not yet set.
            _baseFontFactory.Load();
        }

        /// <summary>
        /// Takes the shared factory interface so that any of the three factories can report its
        /// FontName.
        /// </summary>
        private void AddFontNotLoaded(LorlaLia.Report.Interfaces.FontFactories.IReportFontFactory reportFontFactory)
        {
            _fontsNotLoaded.Add(reportFontFactory.FontName);
            _fontMissing = true;
        }
    }
}
