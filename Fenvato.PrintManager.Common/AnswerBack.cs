namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// A device's result for one transaction, handed back to the host handler.
    /// </summary>
    public class AnswerBack
    {
        public HostAnswerback HostAnswerBack { get; set; }

        public string TcnNumber { get; set; }
    }
}
