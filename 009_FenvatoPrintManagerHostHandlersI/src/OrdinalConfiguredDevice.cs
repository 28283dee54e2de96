namespace Fenvato.PrintManager.HostHandlers.Interfaces
{
    /// <summary>
    /// Message back structure for configured ordinals.  NOT exposed per ordinal status.
    /// </summary>
    public class OrdinalConfigureddevice
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public OrdinalConfigureddevice() { }

        /// <summary>
        /// Default initializer constructor
        /// </summary>
        /// <param name="nOrdNumber"></param>
        public OrdinalConfigureddevice(int nOrdNumber)
        {
            // Ordinal is a public setter as well, so the value from this constructor can be
            // changed later; the parameterless constructor leaves it 0.
            this.Ordinal = nOrdNumber;
        }

        /// <summary>
        /// Ordinal Configured Device Number.
        /// </summary>
        /// <returns></returns>
        public int Ordinal { get; set; }
    }
}
