namespace Fenvato.PrintManager.Drivers
{
    /// <summary>
    /// Device driver kinds. ATB, PDF, MIR, ITINERARY, OPTAT and NULL are the Type values stored in
    /// Driver.Config; ApolloATB and ElsavanATB are told apart by the driver DLL name.
    /// </summary>
    public enum DriverType
    {
        ATB,
        ApolloATB,
        ElsavanATB,
        PDF,
        MIR,
        ITINERARY,
        OPTAT,
        NULL
    }
}
