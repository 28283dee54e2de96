// Placeholder for the one member of the GPDS host handler (007) that the Elsavan ATB2 driver (014)
// reads, compiled into 014 only while 007_GpdsWebServicesHostHandler/GpdsWebServicesHostHandler.csproj
// does not exist. Once 007 is in the build, 014 references it instead and this file is unused.
namespace Fenvato.Communications.Hosts
{
    internal static class GpdsWebServicesHostHandler
    {
        /// <summary>
        /// Set by the GPDS host handler; nothing sets it while 007 is out of the build.
        /// </summary>
        public static bool InvertInhibited = false;
    }
}
