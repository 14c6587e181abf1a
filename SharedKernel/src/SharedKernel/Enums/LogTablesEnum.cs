namespace SharedKernel.Enums
{
    /// <summary>Audit table codes carried in LogData.</summary>
    public enum LogTablesEnum
    {
        RequestSignatures = 1,
        RequestFinalSignatures,
        CombinedVacationsAndPermissionRequests,
        CompensationRequestsForADayOfRest,
        FingerAreaEmpDataRequests
    }
}
