using System.Collections.Generic;
using System.Net;

namespace Fenvato.Communications.Hosts
{
    public partial class ConfigServerHandler
    {
        /// <summary>
        ///     Reads the configuration out of a reply to the request built by ConstructIpcsRequest: a BOOTP
        ///     reply (2 0 0 0) with the magic cookie at 236 and, from 240, options of a code byte and a
        ///     2-byte length as ValidateBOOTPResponse walks them. Option 43 holds the LCN configuration as
        ///     sub-options of the same form: 1 the IPC server addresses (4 bytes each), 2 the IPC port
        ///     (2 bytes) and 151 the GTIDs (4 bytes each).
        /// </summary>
        /// <returns>The configuration, or null when the bytes are not a configuration reply</returns>
        private BOOTPConfigurationInfo ParseIpcsResponse(byte[] bootp)
        {
            if (bootp == null || !ValidateBOOTPResponse(bootp))
            {
                return null;
            }

            int offset = MAGIC_COOKIE_OFFSET + 4;
            while (offset < bootp.Length && bootp[offset] != 43)
            {
                byte option = bootp[offset];
                offset += (option == 12 || option == 15 || option == 6) ? 3 + BytesToInt(bootp, offset + 1) : 1;
            }
            if (offset + 3 > bootp.Length)
            {
                return null;
            }

            BOOTPConfigurationInfo info = new BOOTPConfigurationInfo();
            info.clientId = strCID;
            List<string> ipcs = new List<string>();
            List<Gtid> gtids = new List<Gtid>();

            offset += 3;
            while (offset + 3 <= bootp.Length)
            {
                byte configOptionType = bootp[offset];
                int length = BytesToInt(bootp, offset + 1);
                offset += 3;
                if (offset + length > bootp.Length)
                {
                    break;
                }

                switch (configOptionType)
                {
                    case 1:
                        for (int i = 0; i + 4 <= length; i += 4)
                        {
                            ipcs.Add(new IPAddress(new[] { bootp[offset + i], bootp[offset + i + 1], bootp[offset + i + 2], bootp[offset + i + 3] }).ToString());
                        }
                        break;
                    case 2:
                        info.ipcPort = BytesToInt(bootp, offset).ToString();
                        break;
                    case 151:
                        for (int i = 0; i + 4 <= length; i += 4)
                        {
                            gtids.Add(Gtid.Parse(new[] { bootp[offset + i], bootp[offset + i + 1], bootp[offset + i + 2], bootp[offset + i + 3] }));
                        }
                        break;
                    case 150:
                    case 190:
                    case 191:
                    case 200:
                        break;
                    default:
                        offset = bootp.Length;
                        break;
                }
                offset += length;
            }

            info.ipcList = ipcs.ToArray();
            info.gtidList = gtids.ToArray();
            return info;
        }
    }
}
