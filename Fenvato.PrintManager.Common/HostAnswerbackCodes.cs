namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Answer codes the itinerary driver hands back, cast to <see cref="HostAnswerback"/>; each one
    /// carries the value of the answer it stands for.
    /// </summary>
    public enum HostAnswerbackCodes
    {
        HOST_ANSWERBCK_SUCCESS = HostAnswerback.Success,
        HOST_ANSWERBCK_BAD_DATA = HostAnswerback.Fail
    }
}
