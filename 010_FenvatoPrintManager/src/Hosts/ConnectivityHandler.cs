/*
 * Holds a host's connectivity choice and configuration IP address for a property grid, and ties
 * whether the IP address is shown to that choice. Setting SSLConnectivity stores the value and
 * then calls SetBrowsableProperty. That method uses reflection to rewrite the Browsable flag on
 * the attributes TypeDescriptor reports for both properties. The value must be stored before that
 * call, because the visibility decision reads SSLConnectivity.
 */
using System.ComponentModel;
using Fenvato.PrintManager.PrintManagerConfiguration;
using HostWizard = HostWizardApplication.Classes;
using System.Reflection;

namespace Fenvato.PrintManager.Hosts
{
	/// <summary>
	/// Defines the host connectivity settings.
	/// </summary>
	[DisplayName("")]
	public class ConnectivityHandler : Fenvato.PrintManager.Common.ViewModelBase
	{
		//Private fields
		private string _sSLConnectivity;
		private string _configIPAddress;

		//Public Properties

		[ReadOnly(false)]
		[DisplayName("Host Connectivity")]
		[Browsable(true)]
		[TypeConverter(typeof(ComboBoxPropertyGridConverter))]
		public string SSLConnectivity
		{
			get { return _sSLConnectivity; }
			set
			{
				_sSLConnectivity = value;
				SetBrowsableProperty("SSLConnectivity", true);
				this.RaisedPropertyChanged("SSLConnectivity", true);
			}
		}

		[DisplayName("Config IP Address")]
		[ReadOnly(false)]
		[Browsable(true)]
		public string ConfigIPAddress
		{
			get { return _configIPAddress; }
			set
			{
				_configIPAddress = value;
				this.RaisedPropertyChanged("ConfigIPAddress", true);
			}
		}
		/// <summary>
		/// Constructor for ConnectivityHandler.
		/// </summary>
		public ConnectivityHandler()
			: base()
		{
		}

		/// <summary>
		/// Constructor for ConnectivityHandler having sslConnectivity 
		/// and configIpAddress as parameters.
		/// </summary>
		/// <param name="sslConnectivity">SSL Connectivity type</param>
		/// <param name="configIpAddress">Configuration IP Address</param>
		public ConnectivityHandler(string sslConnectivity, string configIpAddress)
		{
			SSLConnectivity = sslConnectivity;
			ConfigIPAddress = configIpAddress;
		}

		//Private methods
		private void SetBrowsableProperty(string propertyName, bool browsable)
		{
			PropertyDescriptor propertyDescriptor1 = TypeDescriptor.GetProperties(this.GetType())[propertyName];
			PropertyDescriptor propertyDescriptor2 = TypeDescriptor.GetProperties(this.GetType())["ConfigIPAddress"];

			BrowsableAttribute browsableAttribute1 = (BrowsableAttribute)propertyDescriptor1.Attributes[typeof(BrowsableAttribute)];
			BrowsableAttribute browsableAttribute2 = (BrowsableAttribute)propertyDescriptor2.Attributes[typeof(BrowsableAttribute)];

			// This looks up the attribute's non-public instance field named Browsable, ignoring
			// case, so its value can be overwritten in place.
			FieldInfo attributeProperty1 = browsableAttribute1.GetType().GetField("Browsable", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
			FieldInfo attributeProperty2 = browsableAttribute2.GetType().GetField("Browsable", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);

			// Only the SSLConnectivity name triggers a change. The setter passes browsable as
			// true, so SSLConnectivity stays visible. ConfigIPAddress is hidden when the choice
			// equals LCN_CON_SSL and shown for any other value, including null.
			if (propertyName == "SSLConnectivity")
			{
				attributeProperty1.SetValue(browsableAttribute1, browsable);
				if (SSLConnectivity == HostWizard.PropertyConstants.LCN_CON_SSL)
				{
					attributeProperty2.SetValue(browsableAttribute2, !browsable);
				}
				else
				{
					attributeProperty2.SetValue(browsableAttribute2, browsable);
				}
			}

		}
	}
}
