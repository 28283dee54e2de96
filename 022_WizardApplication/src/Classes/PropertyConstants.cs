/*
 * Holds fixed names for three printer kinds and four driver kinds as string constants, so callers
 * share one spelling.
 */
namespace WizardApplication.Classes
{
    public static class PropertyConstants
    {
        /// <summary>
        /// Const values are copied into calling code at build time, so changing one needs callers
        /// rebuilt.
        /// </summary>
        public const string APOLLO_ATB_PRINTER = "Apollo ATB Printer";
        public const string ELSAVAN_ATB_PRINTER = "Elsavan ATB Printer";
        public const string PDF_PRINTER = "PDF to Printer";
        public const string MIR_TO_DISK_PRINTER = "MIR to Disk";
        public const string ITINERARY_DRIVER = "Itinerary Driver";
        public const string OPTAT_DRIVER = "OPTAT Driver";
        public const string NULL_DRIVER = "NULL Driver";
    }
}
