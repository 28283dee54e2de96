/*
 * Validates two wizard inputs as a WPF ValidationRule: a device name when Pattern is non-empty,
 * otherwise a device number. Each check also edits the shared AggregateWizardSteps state on the
 * MainView singleton. It adds or removes resource messages in ErrorMessages, sets ErrorMessage and
 * IsEnabled, and recomputes ShowErrorMessage from the remaining message count. Duplicate checks
 * read Driver.config from the application base directory on every call, looking in a DeviceDrivers
 * section group whose section names are compared with device names and whose raw XML may hold an
 * Ordinal entry. A PropertyChanged handler on the same object sets IsEnabled from whether name and
 * number are both filled in and no messages remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenvato.PrintManager.Common;
using Fenvato.PrintManager.Common.Common.Resources.Languages;
using Fenvato.PrintManager.Configuration;

namespace WizardApplication
{
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml;
    using WizardApplication.Classes;

    public class RegularExpValidation : ValidationRule
    {
        /// <summary>
        /// Left empty unless Pattern is set; an empty pattern makes Validate treat the input as a
        /// device number.
        /// </summary>
        private string _pattern = string.Empty;
        private Regex _regex;
        /// <summary>
        /// Written by int.TryParse on each number check, so it holds the last parsed value, or 0
        /// after a failed parse.
        /// </summary>
        int deviceNo = 0;
        public RegularExpValidation()
        {
            // Every rule instance adds its own handler to the singleton's event, so with several
            // instances the handler runs once per instance.
            MainView.GetInstance.AggregateWizardSteps.PropertyChanged += this.AggregateWizardSteps_PropertyChanged;
        }

        private void AggregateWizardSteps_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "DeviceName")
            {
                // Name or number edits set IsEnabled to true only when both trimmed values are
                // non-empty and ErrorMessages holds no entries; any other state sets it to false.
                // The DeviceNo branch below applies the same test.
                if (!string.IsNullOrEmpty(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()) && !string.IsNullOrEmpty(MainView.GetInstance.AggregateWizardSteps.DeviceNo.Trim()) && MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count() == 0)
                {
                    MainView.GetInstance.AggregateWizardSteps.IsEnabled = true;
                }
                else
                {
                    MainView.GetInstance.AggregateWizardSteps.IsEnabled = false;
                }
            }
            if (e.PropertyName == "DeviceNo")
            {
                if (!string.IsNullOrEmpty(MainView.GetInstance.AggregateWizardSteps.DeviceNo.Trim()) && !string.IsNullOrEmpty(MainView.GetInstance.AggregateWizardSteps.DeviceName.Trim()) && MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count() == 0)
                {
                    MainView.GetInstance.AggregateWizardSteps.IsEnabled = true;
                }
                else
                {
                    MainView.GetInstance.AggregateWizardSteps.IsEnabled = false;
                }
            }
            if (e.PropertyName == "ErrorMessages")
            {
                // Unlike the validation paths, which go by the ErrorMessages count, this decides
                // visibility from the single ErrorMessage text.
                if (!string.IsNullOrEmpty(MainView.GetInstance.AggregateWizardSteps.ErrorMessage))
                {
                    MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                } else
                {
                    MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                }
            }
        }

        public string Pattern
        {
            get
            {
                return this._pattern;
            }

            set
            {
                this._pattern = value;
                // The regex is rebuilt, case-insensitive, each time Pattern is assigned, and
                // ValidateName matches against it.
                this._regex = new Regex(this._pattern, RegexOptions.IgnoreCase);
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {

            // A non-empty pattern sends the value to name validation; otherwise it is checked as a
            // device number.
            if (!string.IsNullOrEmpty(_pattern))
                return ValidateName(value);
            else
                if (int.TryParse(value.ToString(), out deviceNo) && deviceNo < 255 && deviceNo > 0)
            {
                // Only whole numbers from 1 to 254 reach here, since both bounds are exclusive:
                // "12" passes, while "0", "255" and "abc" go to the else branch. The range message
                // is dropped first, and visibility is recomputed before the ordinal lookup.
                MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_DEVICE_MUST_BE_BETWEEN_0_AND_255);
                if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
                {
                    MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                } else
                {
                    MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                }
                // A number already used as an Ordinal in Driver.config sets IsEnabled to false and
                // fails validation.
                if (IsDeviceNoExist(deviceNo))
                {
                    MainView.GetInstance.AggregateWizardSteps.IsEnabled = false;
                    MainView.GetInstance.AggregateWizardSteps.ErrorMessage = Resources.MESSAGE_ORDINAL_ALREADY_EXISTS;
                    // The Contains guard keeps each message in the list at most once, however
                    // often validation runs.
                    if (!MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Contains(Resources.MESSAGE_ORDINAL_ALREADY_EXISTS))
                    {
                        MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Add(MainView.GetInstance.AggregateWizardSteps.ErrorMessage);
                    }
                    if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                    } else
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                    }
                    return new ValidationResult(false, MainView.GetInstance.AggregateWizardSteps.ErrorMessage);
                } else
                {
                    // An unused number clears the ordinal message. This path never sets IsEnabled
                    // to true; that is left to the PropertyChanged handler.
                    MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_ORDINAL_ALREADY_EXISTS);
                    if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                    }
                    else {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                    }
                    return new ValidationResult(true, null);
                }
            }
            else
            {
                // Non-empty text that is not a number in range fails with the range message.
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    MainView.GetInstance.AggregateWizardSteps.IsEnabled = false;
                    MainView.GetInstance.AggregateWizardSteps.ErrorMessage = Resources.MESSAGE_DEVICE_MUST_BE_BETWEEN_0_AND_255;
                    if(!MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Contains(Resources.MESSAGE_DEVICE_MUST_BE_BETWEEN_0_AND_255))
                    {
                        MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Add(MainView.GetInstance.AggregateWizardSteps.ErrorMessage);
                        // The ordinal message is removed only when the range message is newly
                        // added, so adding the range error also drops any ordinal error.
                        MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_ORDINAL_ALREADY_EXISTS);
                    }
                    if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                    }
                    else
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                    }
                    return new ValidationResult(false,MainView.GetInstance.AggregateWizardSteps.ErrorMessage);
                }
                else
                {
                    // Empty input counts as valid: both number messages are removed, and only
                    // errors from other fields keep the message area visible.
                    MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_DEVICE_MUST_BE_BETWEEN_0_AND_255);
                    MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_ORDINAL_ALREADY_EXISTS);
                    if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                    }
                    else
                    {
                        MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                    }
                    return new ValidationResult(true, null);
                }
            }            
        }

        public ValidationResult ValidateName(object value)
        {
            // A null value throws instead of producing a failed ValidationResult.
            if (value == null)
                throw new ArgumentNullException("value");
            
            // A name that fails the pattern fails this rule; only names that match it are looked
            // up. Reporting one error drops the other, as the device number does.
            bool isValidName = this._regex.IsMatch(value.ToString());
            if (!isValidName || IsDeviceNameExist(value.ToString()))
            {
                MainView.GetInstance.AggregateWizardSteps.IsEnabled = false;
                // The message names the test that failed: a pattern mismatch reports the character
                // rule, and a matching name that already exists reports the duplicate.
                MainView.GetInstance.AggregateWizardSteps.ErrorMessage = isValidName ? Resources.MESSAGE_DEVICE_NAME_ALREADY_EXISTS : Resources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED;
                if (!MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Contains(MainView.GetInstance.AggregateWizardSteps.ErrorMessage))
                {
                    MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Add(MainView.GetInstance.AggregateWizardSteps.ErrorMessage);
                }
                MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(isValidName ? Resources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED : Resources.MESSAGE_DEVICE_NAME_ALREADY_EXISTS);
                if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
                {
                    MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
                } else
                {
                    MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
                }
                return new ValidationResult(false, MainView.GetInstance.AggregateWizardSteps.ErrorMessage);
            }

            // Success removes only the two name messages, leaving errors from other fields in
            // place.
            MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_DEVICE_NAME_ALREADY_EXISTS);
            MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Remove(Resources.MESSAGE_ONLY_ALPHA_NUMERIC_CHARACTERS_ALLOWED);
            if (MainView.GetInstance.AggregateWizardSteps.ErrorMessages.Count > 0)
            {
                MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Visible;
            }
            else
            {
                MainView.GetInstance.AggregateWizardSteps.ShowErrorMessage = Visibility.Collapsed;
            }
            return new ValidationResult(true, null);
        }

        /// <summary>
        /// Collects the key and value attributes of every "add" element in a section's raw XML, or
        /// returns null when there are none.
        /// </summary>
        private static NameValueCollection GetNameValueCollectionFromXml(string xml)
        {
            var nameValueCollection = new NameValueCollection();

            using (var stringReader = new StringReader(xml))
            {
                var xmlReader = XmlReader.Create(stringReader);
                while (xmlReader.Read())
                {
                    // ToLower lets "Add" or "ADD" match as well; closing tags carry no attributes
                    // and are skipped.
                    if (xmlReader.LocalName.ToLower() == "add" && xmlReader.HasAttributes)
                    {
                        // NameValueCollection.Add joins repeated keys with commas, so two Ordinal
                        // entries of 3 and 4 read back as "3,4". A missing attribute is stored as
                        // null.
                        nameValueCollection.Add(xmlReader.GetAttribute("key"), xmlReader.GetAttribute("value"));
                    }
                }

                if (nameValueCollection.Count == 0)
                {
                    nameValueCollection = null;
                }
            }

            return nameValueCollection;
        }

        /// <summary>
        /// Reports whether any section under DeviceDrivers in Driver.config has an Ordinal equal to
        /// the number. The file is opened again on each call.
        /// </summary>
        static bool IsDeviceNoExist(int deviceNo)
        {
            bool ret = false;
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = AppDomain.CurrentDomain.BaseDirectory + @"\Driver.config";

            var configuration = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
            // Without a DeviceDrivers group, no number counts as taken.
            var sectionGroup = configuration.SectionGroups.Get("DeviceDrivers");            
            if (sectionGroup != null)
            {                
                foreach (var sectionKey in sectionGroup.Sections.Keys)
                {
                    var section = configuration.GetSection("DeviceDrivers/" + sectionKey.ToString());                    
                    // A section with no "add" entries gives null here, and a missing "Ordinal" key
                    // gives null from the indexer; either counts as no match.
                    var dictionary = GetNameValueCollectionFromXml(section.SectionInformation.GetRawXml());
                    // The match is textual: 7 becomes "7", so a stored "07" or " 7" does not
                    // match. The loop stops at the first match.
                    if (dictionary != null && dictionary["Ordinal"] == deviceNo.ToString())
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reports whether Driver.config already has a DeviceDrivers section with the given
        /// device's name, after the rewrites below are applied to that name.
        /// </summary>
        static bool IsDeviceNameExist(string deviceName)
        {
            deviceName = deviceName.Trim();
            //In Configuration, device name cannot start with number.
            //We append '_' to make it work.
            int p;
            // The empty check keeps Substring(0, 1) from running on an empty name; a name starting
            // with a digit, such as "3rd", becomes "_3rd".
            if (!string.IsNullOrEmpty(deviceName))
            {
                bool isNumeric = int.TryParse(deviceName.Substring(0, 1), out p);
                if (isNumeric)
                {
                    deviceName = "_" + deviceName;
                }
            }
            
            //In Configuration, device name cannot contain blank characters.
            //We replace it with '-' to make it work.
            deviceName = Utilities.CollapseSpaces(deviceName).Replace(" ", "-");

            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = AppDomain.CurrentDomain.BaseDirectory + @"\Driver.config";

            var configuration = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
            var sectionGroup = configuration.SectionGroups.Get("DeviceDrivers");
            bool ret = false;
            // Without a DeviceDrivers group, no name counts as taken.
            if (sectionGroup == null) return ret;
            
            foreach (var sectionKey in sectionGroup.Sections.Keys)
            {
                // Section names are compared ignoring case, so "Lobby" matches a section named
                // "LOBBY".
                if (string.Compare(sectionKey.ToString(), deviceName, true) == 0)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
    }
}
