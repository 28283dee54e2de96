/*
 * Holds the settings common to every print driver and exposes them to a property grid through
 * display attributes. The full constructor requires a non-empty executable path and derives the
 * driver type from it. DriverName and Ordinal notify through the base class when edited.
 */
using Fenvato.PrintManager.Common;
using System;
using System.ComponentModel;

namespace Fenvato.PrintManager.Drivers
{
    public class DriverBase : ViewModelBase
    {
        private Boolean _isNew;
        private Boolean _isDeleted;
        private String _driverName;
        /// <summary>
        /// Captured once at construction and never updated, so it still holds the first name after
        /// DriverName is edited.
        /// </summary>
        private readonly String _originalDriverName;

        private String _ordinal;
        private readonly String _driverExecutable;

        protected Boolean IsNew => _isNew;

        protected Boolean IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        [DisplayName("Driver Name")]
        [Category("Common")]
        [ReadOnly(false)]
        [Browsable(true)]
        public String DriverName
        {
            get { return _driverName; }
            set
            {
                _driverName = value;
                // The notification uses a literal property name, so renaming the property needs
                // this string changed too. It fires even when the value is unchanged.
                RaisedPropertyChanged("DriverName");
            }
        }

        protected String OriginalDriverName => _originalDriverName;

        [Browsable(true)]
        [Category("Common")]
        [DisplayName("Driver Type")]
        [ReadOnly(true)]
        public DriverType DriverType { get; set; }

        [Browsable(true)]
        [DisplayName("Ordinal")]
        [Category("Common")]
        [ReadOnly(false)]
        public String Ordinal
        {
            get { return _ordinal; }
            set
            {
                _ordinal = value;
                RaisedPropertyChanged("Ordinal");
            }
        }

        [Category("Common")]
        [ReadOnly(true)]
        [DisplayName("Driver Executable")]
        public String DriverExecutable => _driverExecutable;

        /// <summary>
        /// Leaves the executable null and DriverType at its default value, skipping the non-empty
        /// executable check.
        /// </summary>
        public DriverBase()
        {

        }

        public DriverBase(
            String driverName,
            DriverType type,
            String ordinal,
            String executable,
            Boolean isNew = false)
        {
            _isNew = isNew;
            // Both null and "" throw ArgumentNullException, before any name or path is stored.
            if (String.IsNullOrEmpty(executable))
            {
                throw new ArgumentNullException("executable");
            }

            _driverName = driverName;
            _originalDriverName = driverName;

            // The executable name takes priority over the type argument. Any path containing "ATB"
            // becomes ApolloATB if it also contains "Apollo", and ElsavanATB otherwise, even when
            // ATB was the type passed in. For example, "ElsavanATB.exe" gives ElsavanATB. Contains
            // is case-sensitive, so "atb" would not match.
            DriverType = executable.Contains("ATB")
                ? executable.Contains("Apollo")
                    ? DriverType.ApolloATB
                    : DriverType.ElsavanATB
                : type;

            _ordinal = ordinal;
            _driverExecutable = executable;
        }
    }
}
