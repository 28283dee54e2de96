/*
 * Holds the print settings for one form code (paper bin, page scaling, auto-rotate, offset and
 * size), and each settable property raises a change notification. One constructor takes only an
 * ID. The other reads the ID and bin from a string list, then fills the remaining settings from an
 * XML file by finding the Document whose Type matches the ID. Loading writes the fields directly,
 * so no notifications are raised during construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Fenvato.PrintManager.Common;

namespace Fenvato.PrintManager.ViewModels
{
    public class FormCodeViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only in the constructors, so it stays null when the list constructor gets a null or
        /// empty list.
        /// </summary>
        private readonly string _formCodeID;
        private int _paperBin;
        private string _pageScaling;
        private string _autoRotate;
        private double _xPosition;
        private double _yPosition;
        private double _height;
        private double _width;

        public string FormCodeID
        {
            get { return _formCodeID; }
        }

        public int PaperBin
        {
            get
            {
                return _paperBin;
            }
            set
            {
                _paperBin = value;
                RaisedPropertyChanged("PaperBin");
            }
        }

        public string PageScaling
        {
            get { return _pageScaling; }
            set
            {
                _pageScaling = value;
                RaisedPropertyChanged("PageScaling");
            }
        }

        public string AutoRotate
        {
            get { return _autoRotate; }
            set
            {
                _autoRotate = value;
                RaisedPropertyChanged("AutoRotate");
            }
        }

        public double XPosition
        {
            get { return _xPosition; }
            set
            {
                _xPosition = value;
                RaisedPropertyChanged("XPosition");
            }
        }

        public double YPosition
        {
            get { return _yPosition; }
            set
            {
                _yPosition = value;
                RaisedPropertyChanged("YPosition");
            }
        }

        public double Height
        {
            get { return _height; }
            set
            {
                _height = value;
                RaisedPropertyChanged("Height");
            }
        }

        public double Width
        {
            get { return _width; }
            set
            {
                _width = value;
                RaisedPropertyChanged("Width");
            }
        }

        public FormCodeViewModel(string formCodeID)
        {
            _formCodeID = formCodeID;
            // -1 marks that no paper bin was supplied.
            _paperBin = -1;
        }

        /// <summary>
        /// Position decides meaning: with ["A1", "3"], the ID becomes "A1" and the bin becomes 3.
        /// Items from index 2 onward are ignored. A null list returns before the configuration is
        /// read, so only the bin default applies.
        /// </summary>
        public FormCodeViewModel(IList<string> supportedDocument, string configurationPath)
        {
            _paperBin = -1;

            if (supportedDocument == null)
            {
                return;
            }

            for (var i = 0; i < supportedDocument.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        _formCodeID = supportedDocument[i];
                        break;
                    case 1:
                        // Convert.ToInt32 throws FormatException on non-numeric text, and that
                        // exception escapes the constructor.
                        _paperBin = Convert.ToInt32(supportedDocument[i]);
                        break;
                    case 2:
                        break;
                }
            }

            //Load values from Form Code configuration, if found.
            LoadFormCode(configurationPath);
        }

        private void LoadFormCode(string configurationPath)
        {
            // A null, empty or blank path keeps the defaults without touching the file system.
            if (string.IsNullOrEmpty(configurationPath) || string.IsNullOrWhiteSpace(configurationPath))
            {
                return;
            }

            // Load errors such as a missing file or malformed XML are not caught, so they surface
            // from the constructor.
            var xml = XDocument.Load(configurationPath);

            // The query is deferred, so Any and the later ToList each evaluate it. Every Document
            // whose Type text equals the ID yields its child elements, but only the first match is
            // used.
            var clientForm = xml.Descendants("Document")
                .Select(c => new { c, Type = c.Element("Type") })
                .Where(c => c.Type != null && c.Type.Value == _formCodeID)
                .Select(c => c.c.Elements().ToList());

            if (clientForm.Any())
            {
                foreach (var v in clientForm.ToList()[0])
                {
                    // Matching ignores the namespace, and unrecognised elements are skipped. The
                    // XML name AutoRotateCenter fills AutoRotate. Numeric values are parsed with
                    // the current culture and throw FormatException on bad text.
                    switch (v.Name.LocalName)
                    {
                        case "PageScaling":
                            _pageScaling = v.Value;
                            break;
                        case "AutoRotateCenter":
                            _autoRotate = v.Value;
                            break;
                        case "XOffset":
                            _xPosition = Convert.ToDouble(v.Value);
                            break;
                        case "YOffset":
                            _yPosition = Convert.ToDouble(v.Value);
                            break;
                        case "Width":
                            _width = Convert.ToDouble(v.Value);
                            break;
                        case "Height":
                            _height = Convert.ToDouble(v.Value);
                            break;
                    }
                }
            }
        }
    }
}
