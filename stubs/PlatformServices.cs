// Stand-in for the marketplace platform's services (tendering, documents, procedure profile,
// companies and users), a host program that cannot be had here. Each client holds only the
// operations the Connect module calls and hands every request to Stubs.Platform, which answers with
// the reply registered for that operation or throws, as an unreachable service would. No platform
// rule is rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fenlalio.CommonLibrary.Services.Contracts.Documents;
using AlneDex.Services.Community.Contracts.Companies;
using AlneDex.Services.Community.Contracts.Users;
using AlneDex.Services.Marketplace.Contracts.ProcedureProfile;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using AlneDex.BLTemplate.Services.Contracts.Tendering;

namespace Stubs
{
    public static class Platform
    {
        private static readonly Type[] Clients =
        {
            typeof(AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient),
            typeof(AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient),
            typeof(DocumentsServiceClient),
            typeof(ProcedureProfileServiceClient),
            typeof(CompaniesServiceClient),
            typeof(UsersServiceClient)
        };

        private static readonly Dictionary<string, Func<object, object>> Replies = new Dictionary<string, Func<object, object>>();

        public static void Register(string operation, object reply)
        {
            // This reply ignores the request and hands back the same instance on every call, so a
            // caller that changes it also changes later answers. Registering the same operation
            // again replaces the earlier reply.
            Replies[operation] = request => reply;
        }

        public static void Register<TRequest>(string operation, Func<TRequest, object> reply)
        {
            Replies[operation] = request => reply((TRequest)request);
        }

        public static void Clear()
        {
            Replies.Clear();
        }

        /// <summary>
        /// Registers the replies of a JSON file whose top-level keys are operation names; each value
        /// is read as the reply type of the client method of that name.
        /// </summary>
        public static void Load(string jsonPath)
        {
            var serializer = new JsonSerializer();
            foreach (var operation in JObject.Parse(File.ReadAllText(jsonPath)).Properties())
            {
                // Replies are keyed by method name alone, so two clients with a method of the same
                // name would share one reply. That reply would be read as the return type of the
                // first client listed.
                var method = Clients.Select(client => client.GetMethod(operation.Name)).FirstOrDefault(found => found != null);
                if (method == null)
                {
                    throw new ArgumentException(string.Format("No platform operation is named {0}.", operation.Name));
                }
                Register(operation.Name, operation.Value.ToObject(method.ReturnType, serializer));
            }
        }

        internal static TResponse Answer<TResponse>(string operation, object request)
        {
            Func<object, object> reply;
            if (!Replies.TryGetValue(operation, out reply))
            {
                throw new InvalidOperationException(string.Format("The platform operation {0} is not available: no reply is registered for it.", operation));
            }
            // A reply whose type differs from the client method's return type throws
            // InvalidCastException here, while the request itself is never checked.
            return (TResponse)reply(request);
        }
    }
}

namespace AlneDex.Services.Marketplace.Contracts.Tendering
{
    public class TenderingServiceClient : IDisposable
    {
        public GetPPIByBuyerDossierReferenceResponseMessage GetPPIByBuyerDossierReference(GetPPIByBuyerDossierReferenceRequestMessage request)
        {
            return Stubs.Platform.Answer<GetPPIByBuyerDossierReferenceResponseMessage>(nameof(GetPPIByBuyerDossierReference), request);
        }

        public GetPPIByLastUpdateDateResponseMessage GetPPIByLastUpdateDate(GetPPIByLastUpdateDateRequestMessage request)
        {
            return Stubs.Platform.Answer<GetPPIByLastUpdateDateResponseMessage>(nameof(GetPPIByLastUpdateDate), request);
        }

        public GetPPIByLastUpdateDateResponseMessage GetPPIByLastUpdateDateBuyerDossier(GetPPIByLastUpdateDateBuyerDossierRequestMessage request)
        {
            return Stubs.Platform.Answer<GetPPIByLastUpdateDateResponseMessage>(nameof(GetPPIByLastUpdateDateBuyerDossier), request);
        }

        public GetPPIByLastUpdateDateResponseMessage GetPPIByLastUpdateDateProcedureRequest(GetPPIByLastUpdateDateProcedureRequestRequestMessage request)
        {
            return Stubs.Platform.Answer<GetPPIByLastUpdateDateResponseMessage>(nameof(GetPPIByLastUpdateDateProcedureRequest), request);
        }

        public GetPPIByLastUpdateDateResponseMessage GetPPIByLastUpdateDateAward(GetPPIByLastUpdateDateAwardRequestMessage request)
        {
            return Stubs.Platform.Answer<GetPPIByLastUpdateDateResponseMessage>(nameof(GetPPIByLastUpdateDateAward), request);
        }

        public GetPPIByLastUpdateDateResponseMessage GetPPIByLastUpdateDateProcurementContract(GetPPIByLastUpdateDateProcurementContractRequestMessage request)
        {
            return Stubs.Platform.Answer<GetPPIByLastUpdateDateResponseMessage>(nameof(GetPPIByLastUpdateDateProcurementContract), request);
        }

        public GetProcedureStatesByPPIResponseMessage GetProcedureStatesByPPI(GetProcedureStatesByPPIRequestMessage request)
        {
            return Stubs.Platform.Answer<GetProcedureStatesByPPIResponseMessage>(nameof(GetProcedureStatesByPPI), request);
        }

        public GetAwardsConnectResponseMessage GetAwardsConnect(GetAwardsConnectRequestMessage request)
        {
            return Stubs.Platform.Answer<GetAwardsConnectResponseMessage>(nameof(GetAwardsConnect), request);
        }

        public GetMessagesConnectResponseMessage GetMessagesConnect(GetMessagesConnectRequestMessage request)
        {
            return Stubs.Platform.Answer<GetMessagesConnectResponseMessage>(nameof(GetMessagesConnect), request);
        }

        public GetProcedureRequestConnectResponseMessage GetProcedureRequestConnect(GetProcedureRequestConnectRequestMessage request)
        {
            return Stubs.Platform.Answer<GetProcedureRequestConnectResponseMessage>(nameof(GetProcedureRequestConnect), request);
        }

        public GetListOfProceduresRequestsConnectResponseMessage GetListOfProceduresRequestsConnect(GetListOfProceduresRequestsConnectRequestMessage request)
        {
            return Stubs.Platform.Answer<GetListOfProceduresRequestsConnectResponseMessage>(nameof(GetListOfProceduresRequestsConnect), request);
        }

        public GetProcedureQuestionItemListResponseMessage GetProcedureQuestionItemList(GetProcedureQuestionItemListRequestMessage request)
        {
            return Stubs.Platform.Answer<GetProcedureQuestionItemListResponseMessage>(nameof(GetProcedureQuestionItemList), request);
        }

        public void Dispose()
        {
        }
    }
}

namespace AlneDex.BLTemplate.Services.Contracts.Tendering
{
    public class TenderingServiceClient : IDisposable
    {
        public CreateBuyerDossierAndProcedureFromExternalIntegrationResponseMessage CreateBuyerDossierAndProcedureFromExternalIntegration(CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<CreateBuyerDossierAndProcedureFromExternalIntegrationResponseMessage>(nameof(CreateBuyerDossierAndProcedureFromExternalIntegration), request);
        }

        public GetProcurementContractsConnectResponseMessage GetProcurementContractsConnect(GetProcurementContractsConnectRequestMessage request)
        {
            return Stubs.Platform.Answer<GetProcurementContractsConnectResponseMessage>(nameof(GetProcurementContractsConnect), request);
        }

        public GetOffersForExternalIntegrationResponseMessage GetOffersForExternalIntegration(GetOffersForExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<GetOffersForExternalIntegrationResponseMessage>(nameof(GetOffersForExternalIntegration), request);
        }

        public GetOfferDetailForExternalIntegrationResponseMessage GetOfferDetailForExternalIntegration(GetOfferDetailForExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<GetOfferDetailForExternalIntegrationResponseMessage>(nameof(GetOfferDetailForExternalIntegration), request);
        }

        public GetProcedureInboxDetailsForExternalIntegrationResponseMessage GetProcedureInboxDetailsForExternalIntegration(GetProcedureInboxDetailsForExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<GetProcedureInboxDetailsForExternalIntegrationResponseMessage>(nameof(GetProcedureInboxDetailsForExternalIntegration), request);
        }

        public UploadDocumentExternalIntegrationResponseMessage UploadDocumentExternalIntegration(UploadDocumentExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<UploadDocumentExternalIntegrationResponseMessage>(nameof(UploadDocumentExternalIntegration), request);
        }

        public void Dispose()
        {
        }
    }
}

namespace Fenlalio.CommonLibrary.Services.Contracts.Documents
{
    public class DocumentsServiceClient : IDisposable
    {
        public GetDocumentFilePathExternalIntegrationResponseMessage GetDocumentFilePathExternalIntegration(GetDocumentFilePathExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<GetDocumentFilePathExternalIntegrationResponseMessage>(nameof(GetDocumentFilePathExternalIntegration), request);
        }

        public GetSignatureFilePathExternalIntegrationResponseMessage GetSignatureFilePathExternalIntegration(GetSignatureFilePathExternalIntegrationRequestMessage request)
        {
            return Stubs.Platform.Answer<GetSignatureFilePathExternalIntegrationResponseMessage>(nameof(GetSignatureFilePathExternalIntegration), request);
        }

        public void Dispose()
        {
        }
    }
}

namespace AlneDex.Services.Marketplace.Contracts.ProcedureProfile
{
    public class ProcedureProfileServiceClient : IDisposable
    {
        public GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage GetProcedureProfileInstanceByDossierUniqueIdentifier(GetProcedureProfileInstanceByDossierUniqueIdentifierRequestMessage request)
        {
            return Stubs.Platform.Answer<GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage>(nameof(GetProcedureProfileInstanceByDossierUniqueIdentifier), request);
        }

        public void Dispose()
        {
        }
    }
}

namespace AlneDex.Services.Community.Contracts.Companies
{
    public class CompaniesServiceClient : IDisposable
    {
        public GetCompanyCodeByPCICodeResponseMessage GetCompanyCodeByPCICode(GetCompanyCodeByPCICodeRequestMessage request)
        {
            return Stubs.Platform.Answer<GetCompanyCodeByPCICodeResponseMessage>(nameof(GetCompanyCodeByPCICode), request);
        }

        public void Dispose()
        {
        }
    }
}

namespace AlneDex.Services.Community.Contracts.Users
{
    public class UsersServiceClient : IDisposable
    {
        public GetUserByUserCodeResponseMessage GetUserByUserCode(GetUserByUserCodeRequestMessage request)
        {
            return Stubs.Platform.Answer<GetUserByUserCodeResponseMessage>(nameof(GetUserByUserCode), request);
        }

        public void Dispose()
        {
        }
    }
}
