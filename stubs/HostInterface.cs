// Stand-in for the external-integration host's interface (ExternalIntegration.InterfaceModule and
// ExternalIntegration.ExternalIntegratorHelper.*): it holds only what the Connect module calls.
using System.Collections.Generic;

namespace ExternalIntegration.InterfaceModule
{
    public enum ExternalIntegrationErrorCodes { InvalidData, DataOrDocumentNotAvailable, ServiceError }

    public interface IModule
    {
        IModuleIntegrationResult Execute(PlatformExternalItem item, ExternalIntegrationSettings settings);
    }

    public interface IModuleIntegrationResult
    {
        bool Success { get; set; }
        string StackTrace { get; set; }
        ErrorResult ErrorMessagesConnect { get; set; }
        object ResponseConnect { get; set; }
    }

    public class IntegrationResult : IModuleIntegrationResult
    {
        public bool Success { get; set; }
        public string StackTrace { get; set; }
        public ErrorResult ErrorMessagesConnect { get; set; }
        public object ResponseConnect { get; set; }
    }

    public class PlatformExternalItem
    {
        public string OperationUniqueName { get; set; }
        public string InternalData { get; set; }
        public string UserCode { get; set; }
        public string CompanyCode { get; set; }
    }

    public class ExternalIntegrationSettings
    {
        public string IntegrationData { get; set; }
    }

    public class ExternalIntegrationAuthentication
    {
        public string CertificatePath { get; set; }
        public string CertificatePasswordDecrypted { get; set; }
    }

    public class ErrorResult
    {
        public ErrorResult()
        {
        }

        public ErrorResult(ExternalIntegrationErrorCodes errorType)
        {
            ErrorType = errorType;
        }

        public ExternalIntegrationErrorCodes? ErrorType { get; set; }
        public List<string> ErrorMessages { get; set; }
        public List<string> AdditionalErrorMessages { get; set; }
    }
}

namespace ExternalIntegration.ExternalIntegratorHelper.Connect.ConnectEnums
{
    public enum ConnectOperationEnum
    {
        CreateProcedure,
        GetContracts,
        GetProcedureState,
        GetOffers,
        GetOfferDetail,
        GetAwards,
        GetMessages,
        GetProcedureDetails,
        GetProcedureRequestInfo,
        GetProceduresRequestsList,
        DownloadDocument,
        DownloadSignature,
        UploadDocument
    }
}
