namespace Fenvato.Communications.Hosts
{
    /// <summary>
    /// Enum to reference which physical instance will we be connecting to
    /// </summary>
    public enum GDSSystem
    {
        /// <summary>
        /// Production System
        /// </summary>
        Production = 0,

        /// <summary>
        /// Enhanced Connectivity System (Internal Use Only)
        /// These change server IP address
        /// </summary>
        Copy = 1
    }
}
