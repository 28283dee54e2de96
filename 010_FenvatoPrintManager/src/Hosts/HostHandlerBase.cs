using System;
using System.ComponentModel;
using Fenvato.PrintManager.PrintManagerConfiguration;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.Hosts
{
	/// <summary>
	/// Defines a HostHandlerBase class having all the common properties forall hosts.
	/// </summary>
	public class HostHandlerBase : Fenvato.PrintManager.Common.ViewModelBase
	{
		//Private fields
		private string _hostName;
		private string _clientID;
		private HostHandlerType _hostHandlerType;

		//Public Properties
		[DisplayName("Host Name")]
		[ReadOnly(false)]
		[Browsable(true)]
		[Category("Common")]
		public string HostName
		{
			get { return _hostName; }
			set
			{
				_hostName = value;
				
                this.RaisedPropertyChanged("HostName", true);
			}
		}

		[Browsable(true)]
		[Category("Common")]
		[DisplayName("Client ID")]
		[ReadOnly(false)]
		public string ClientID
		{
			get { return _clientID; }
			set
			{
				_clientID = value;
                this.RaisedPropertyChanged("ClientID", true);
			}
		}

		/// <summary>
		/// Shown in the grid but read-only, because the handler type decides which template and
		/// assembly apply.
		/// </summary>
		[DisplayName("Host Handler Type")]
		[Browsable(true)]
		[Category("Common")]
		[ReadOnly(true)]
		public HostHandlerType HandlerType
		{
			get { return _hostHandlerType; }
			set
			{
				_hostHandlerType = value;
                this.RaisedPropertyChanged("HandlerType", true);
			}
		}

		/// <summary>
		/// Hidden from the grid. It holds the handler assembly file that is loaded for this host.
		/// </summary>
		[DisplayName("Assembly")]
		[Category("Common")]
		[Browsable(false)]
		[ReadOnly(true)]
		public string Assembly
        {
			get;
			set;
        }

		/// <summary>
		/// Constructor for HostHandlerBase.
		/// </summary>
		public HostHandlerBase()
		{
		}

		/// <summary>
		/// Constructor for HostHandlerBase having name, clientId, hostHandlerType
		/// and assembly as parameters.
		/// </summary>
		/// <param name="hostName">Host Name</param>
		/// <param name="clientID">Client Id</param>
		/// <param name="hostHandlerType">Host Type</param>
		/// <param name="assembly">File path</param>
		public HostHandlerBase(string hostName, string clientID, HostHandlerType hostHandlerType, string assembly)
		{
			// Fields are assigned directly, so construction raises no change notifications and
			// leaves nothing dirty.
			_hostName = hostName;
			_clientID = clientID;
			_hostHandlerType = hostHandlerType;
			Assembly = assembly;
		}
	}
}
