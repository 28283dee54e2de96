namespace Fenvato.Communications.Transport.Interface
{
    /// <summary>
    /// Enum for indicating a copy or production GDS
    /// </summary>
    public enum GDSSystem
    {
        /// <summary>
        /// Production copy
        /// </summary>
        Production = 0,
        /// <summary>
        /// Gamma copy
        /// </summary>
        Copy = 1
    }
}
