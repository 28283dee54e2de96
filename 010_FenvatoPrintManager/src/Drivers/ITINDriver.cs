/*
 * Describes an itinerary print driver, adding printer, page layout and font settings to the common
 * driver fields for editing in a property grid. The long constructor takes every setting as text.
 * Strings pass through the notifying property setters, and numeric settings are parsed into their
 * fields with fixed fallbacks. An empty font name or size is replaced by a default from Constants.
 * The executable-only constructor leaves the name and ordinal empty and relies on the base class
 * to choose the type.
 */
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.PrintManagerConfiguration;
using System;
using System.ComponentModel;

namespace Fenvato.PrintManager.Drivers
{
    public class ITINDriver : DriverBase
    {
        private String _windowsPrinter;
        /// <summary>
        /// Use-default-printer and ignore-line-feeder are kept as strings, not Booleans, and are
        /// shown through BooleanPropertyGridConverter.
        /// </summary>
        private String _useDefaultPrinter;
        private String _ignoreLineFeeder;
        /// <summary>
        /// The long constructor writes the numeric layout fields directly, so that path raises no
        /// change notice for them.
        /// </summary>
        private Int32 _linesPerPage;
        private Int32 _topMargin;
        private Int32 _leftMargin;
        private Int32 _charactersPerLine;
        private String _fontName;
        private String _fontSize;
        private Int32 _lineSpacing;

        [DisplayName("Windows Printer")]
        [Category("Itinerary")]
        [TypeConverter(typeof(WindowsPrinterPropertyGridConverter))]
        public String WindowsPrinter
        {
            get { return _windowsPrinter; }
            set
            {
                _windowsPrinter = value;
                RaisedPropertyChanged("WindowsPrinter");
            }
        }

        [Category("Itinerary")]
        [DisplayName("Use Default Printer")]
        [TypeConverter(typeof(BooleanPropertyGridConverter))]
        public String UseDefaultPrinter
        {
            get { return _useDefaultPrinter; }
            set
            {
                _useDefaultPrinter = value;
                RaisedPropertyChanged("UseDefaultPrinter");
            }
        }

        [Category("Itinerary")]
        [DisplayName("Ignore Line Feeder")]
        [TypeConverter(typeof(BooleanPropertyGridConverter))]
        public String IgnoreLineFeeder
        {
            get { return _ignoreLineFeeder; }
            set
            {
                _ignoreLineFeeder = value;
                RaisedPropertyChanged("IgnoreLineFeeder");
            }
        }

        [Category("Itinerary")]
        [DisplayName("Lines Per Page")]
        public Int32 LinesPerPage
        {
            get { return _linesPerPage; }
            set
            {
                _linesPerPage = value;
                RaisedPropertyChanged("LinesPerPage");
            }
        }

        [Category("Itinerary")]
        [DisplayName("Top Margin")]
        public Int32 TopMargin
        {
            get { return _topMargin; }
            set
            {
                _topMargin = value;
                RaisedPropertyChanged("TopMargin");
            }
        }

        [Category("Itinerary")]
        [DisplayName("Left Margin")]
        public Int32 LeftMargin
        {
            get { return _leftMargin; }
            set
            {
                _leftMargin = value;
                RaisedPropertyChanged("LeftMargin");
            }
        }

        [Category("Itinerary Advanced")]
        [DisplayName("Characters Per Line")]
        public Int32 CharactersPerLine
        {
            get { return _charactersPerLine; }
            set
            {
                _charactersPerLine = value;
                RaisedPropertyChanged("CharactersPerLine");
            }
        }

        [Category("Itinerary Advanced")]
        [DisplayName("Font Name")]
        [TypeConverter(typeof(FontNamePropertyGridConvertor))]
        public String FontName
        {
            get { return _fontName; }
            set
            {
                _fontName = value;
                RaisedPropertyChanged("FontName");
            }
        }

        [Category("Itinerary Advanced")]
        [DisplayName("Font Size")]
        public String FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                RaisedPropertyChanged("FontSize");
            }
        }

        [Category("Itinerary Advanced")]
        [DisplayName("Line Spacing")]
        public Int32 LineSpacing
        {
            get { return _lineSpacing; }
            set
            {
                _lineSpacing = value;
                RaisedPropertyChanged("LineSpacing");
            }
        }

        /// <summary>
        /// Leaves every setting at its type default: null strings, zero numbers and no executable,
        /// since the base parameterless constructor skips the executable check.
        /// </summary>
        public ITINDriver()
        {

        }

        /// <summary>
        /// Passes ITINERARY as the type, but the base constructor still overrides it when the path
        /// contains "ATB". An empty executable throws.
        /// </summary>
        public ITINDriver(String executable)
            :base(String.Empty, DriverType.ITINERARY, String.Empty, executable)
        {
            
        }

        public ITINDriver(
            String name,
            DriverType type,
            String ordinal,
            String executable,
            String printer,
            String useDefaultPrinter,
            String ignoreLineFeeder,
            String linesPerPage,
            String topMargin,
            String leftMargin,
            String charactersPerLine,
            String fontName,
            String fontSize,
            String lineSpacing)
            : base(name, type, ordinal, executable)
        {
            // Setting through the properties here raises change notices during construction,
            // unlike the numeric fields below.
            WindowsPrinter = printer;

            UseDefaultPrinter = useDefaultPrinter;
            IgnoreLineFeeder = ignoreLineFeeder;

            // TryParse writes straight into the backing field and stores 0 on failure before the
            // fallback replaces it. Null, "", "abc" or "1.5" give 66. A parsed value is kept as
            // is, so "-5" stays -5.
            if (!Int32.TryParse(linesPerPage, out _linesPerPage))
            {
                _linesPerPage = 66;
            }

            // Both margins fall back to 1 when the text is not a whole number.
            if (!Int32.TryParse(topMargin, out _topMargin))
            {
                _topMargin = 1;
            }

            if (!Int32.TryParse(leftMargin, out _leftMargin))
            {
                _leftMargin = 1;
            }

            // For example, a missing characters-per-line value yields 80, and a missing line
            // spacing yields 3.
            if (!Int32.TryParse(charactersPerLine, out _charactersPerLine))
            {
                _charactersPerLine = 80;
            }

            if (!Int32.TryParse(lineSpacing, out _lineSpacing))
            {
                _lineSpacing = 3;
            }

            FontName = fontName;

            // The check reads back the stored value. A null or empty font name is replaced, so
            // FontName is set a second time and raises a second notice.
            if (String.IsNullOrEmpty(FontName))
            {
                FontName = Constants.DefaultFontName;
            }

            FontSize = fontSize;
            // Font size stays text, and only null or empty is replaced. A non-numeric size such as
            // "big" is kept unchanged.
            if (String.IsNullOrEmpty(FontSize))
            {
                FontSize = Constants.DefaultFontSize;
            }
        }
    }
}
