namespace Fenvato.Communications.Transport.Interface
{
    /// <summary>
    /// The DataEventHandler delegate.
    /// </summary>
    /// <param name="sender">Data event sender</param>
    /// <param name="e">Data event arguments</param>
    public delegate void DataEventHandler(object sender, DataEventArgs e);
}
