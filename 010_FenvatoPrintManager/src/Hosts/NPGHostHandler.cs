/*
 * Adds a service address to the common host settings for an NPG host and keeps it hidden from the
 * property grid. The parameterless constructor presets the NPG type and its handler assembly name,
 * leaving the host name and client ID empty.
 */
using System.ComponentModel;
using Fenvato.PrintManager.PrintManagerConfiguration;
using Fenvato.PrintManager.Configuration;

namespace Fenvato.PrintManager.Hosts
{
	/// <summary>
	/// Wrapper class for GpdsWebServicesHostHandler
	/// </summary>
	public class NPGHostHandler : HostHandlerBase
	{
		[DisplayName("Service Address")]
		[Browsable(false)]
		[Category("NPG Specific")]
		public string ServiceAddress
		{
			get;
			set;
		}

		public NPGHostHandler()
			: base(string.Empty, string.Empty, HostHandlerType.NPG, "GpdsWebServicesHostHandler.dll")
		{
		}

		public NPGHostHandler(string hostname, string clientID, HostHandlerType type, string assembly,
			string serviceAddress)
			: base(hostname, clientID, type, assembly)
		{
			ServiceAddress = serviceAddress;
		}
	}
}
