namespace VeltaLor.FoxX.AuditingInfrastrucure.Services
{
    public interface IAuditingServiceConnector
    {
        void LogSearchCriteria(string api, string searchCriteria, string functionCode);
    }
}
