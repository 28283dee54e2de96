using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using HostWizard = HostWizardApplication.Classes;

namespace Fenvato.PrintManager.PrintManagerConfiguration
{
    /// <summary>
    /// Gives the property grid a drop-down of the texts a setting may hold. Exclusive lists accept
    /// only their own texts.
    /// </summary>
    public abstract class StandardValuesPropertyGridConverter : StringConverter
    {
        protected abstract ICollection GetValues();

        protected virtual Boolean IsExclusive
        {
            get { return true; }
        }

        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(GetValues());
        }

        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return IsExclusive;
        }
    }

    /// <summary>
    /// Serial ports of this machine; a port not attached now can still be typed.
    /// </summary>
    public class PortNamePropertyGridConverter : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return SerialPort.GetPortNames();
        }

        protected override Boolean IsExclusive
        {
            get { return false; }
        }
    }

    public class BaudRatePropertyGridConvertor : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return new[] { "110", "300", "600", "1200", "2400", "4800", "9600", "14400", "19200", "38400", "57600", "115200" };
        }
    }

    public class DataBitsPropertyGridConvertor : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return new[] { "5", "6", "7", "8" };
        }
    }

    /// <summary>
    /// Parity names; the drivers read them with Enum.TryParse into System.IO.Ports.Parity.
    /// </summary>
    public class ParityPropertyGridConvertor : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return Enum.GetNames(typeof(Parity));
        }
    }

    /// <summary>
    /// Stop bits as the device wizard writes them; the drivers read the numbers with
    /// Enum.TryParse into System.IO.Ports.StopBits (1 is One, 2 is Two).
    /// </summary>
    public class StopBitPropertyGridConvertor : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return new[] { "1", "2" };
        }
    }

    /// <summary>
    /// The handshake texts the serial drivers recognise.
    /// </summary>
    public class FlowControlPropertyGridConvertor : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return new[] { "Xon/Xoff", "Hardware", "None" };
        }
    }

    /// <summary>
    /// Yes/no settings, stored as text the drivers read with bool.TryParse.
    /// </summary>
    public class BooleanPropertyGridConverter : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return new[] { Boolean.TrueString, Boolean.FalseString };
        }
    }

    /// <summary>
    /// Printers installed on this machine; a printer not installed here can still be typed.
    /// </summary>
    public class WindowsPrinterPropertyGridConverter : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return PrinterSettings.InstalledPrinters.Cast<String>().ToArray();
        }

        protected override Boolean IsExclusive
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The LCN host connectivity modes.
    /// </summary>
    public class ComboBoxPropertyGridConverter : StandardValuesPropertyGridConverter
    {
        protected override ICollection GetValues()
        {
            return new[] { HostWizard.PropertyConstants.LCN_CON_SSL, HostWizard.PropertyConstants.LCN_CON_VPN };
        }
    }
}
