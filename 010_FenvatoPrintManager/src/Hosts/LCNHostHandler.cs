using System.Collections.Generic;
using System.ComponentModel;
using Fenvato.PrintManager.PrintManagerConfiguration;
using Fenvato.PrintManager.Configuration;
using Fenvato.PrintManager.Logging;

namespace Fenvato.PrintManager.Hosts
{
	/// <summary>
	/// Wrapper class for ApolloElsavanLCNHostHandler.
	/// </summary>
    public class LCNHostHandler : HostHandlerBase
    {
		#region Properties

        [DisplayName("Config Server Address List")]
		[Category("LCN Specific")]
		[Browsable(false)]
        public string ConfigServerAddressList
        {
            get;
            set;
        }

		[Category("LCN Specific")]
		[DisplayName("Cached IPC List")]
		[Browsable(false)]
        public string CachedIPCList
        {
            get;
            set;
        }

		[Browsable(false)]
		[Category("LCN Specific")]
		[DisplayName("Cached GTID List")]
        public string CachedGTIDList
        {
            get;
            set;
        }
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public LCNHostHandler()
			: base(string.Empty, string.Empty, HostHandlerType.LCN, "ApolloElsavanLCNHostHandler.dll")
		{
		}

		/// <summary>
		/// Constructor for LCNHostHandler
		/// </summary>
		/// <param name="hostname">Host name</param>
		/// <param name="clientID">Client id</param>
		/// <param name="type">Host type</param>
		/// <param name="assembly">Path to the assembly</param>
		/// <param name="cachedIPCList">Cached IPC list</param>
		/// <param name="cachedGTIDList">Cached GTID list</param>
		public LCNHostHandler(string hostname, string clientID, HostHandlerType type, string assembly,
			string cachedIPCList, string cachedGTIDList)
			: base(hostname, clientID, type, assembly)
		{
			CachedIPCList = cachedIPCList;
			CachedGTIDList = cachedGTIDList;
		}
    }
}
