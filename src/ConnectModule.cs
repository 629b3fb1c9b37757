/*
 * Serves external-integration requests by turning one queued item into calls against tendering,
 * document, procedure-profile, company and user services, then packing the answer into an
 * integration result. Execute parses the item's operation name into a ConnectOperationEnum and
 * hands the item to one private handler. Each handler follows the same sequence: it deserializes
 * item.InternalData from XML into a typed input, maps it through ConnectMapper, calls one or more
 * service clients inside using blocks, and copies data or error details into a typed output stored
 * in ResponseConnect. The two procedure-request handlers first run an access check that can stop
 * the call early. The procedure-state handler gathers PPI values before asking for states, then
 * builds a parent-child tree from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using Fenlalio.CommonLibrary.BusinessTransactions;
using Fenlalio.CommonLibrary.Services.Contracts.Documents;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.Translator.Sentences;
using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
using Fenlalio.CommonLibrary.Collections;
using AlneDex.BLTemplate.Services.Contracts.Tendering;
using AlneDex.Services.Community.Contracts.Users;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using AlneDex.Services.Marketplace.Contracts.ProcedureProfile;
using Fenlalio.CommonLibrary.Services.Contracts.Common;
using ExternalIntegration.InterfaceModule;
using ExternalIntegration.ExternalIntegratorHelper.Connect.ConnectEnums;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
using Fenlalio.CommonLibrary.Entities;
using AlneDex.Services.Community.Contracts.Companies;
using Fenlalio.Translator.Services.Contracts.Core;
using AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions;

namespace ExternalIntegration.ConnectModule.v1
{
    /// <summary>
    /// The class declares no fields, so every call builds its own service clients, serializers and
    /// results, and separate calls share nothing held in this object.
    /// </summary>
    public sealed class ConnectModule : IModule
    {
        #region IModule Methods

        /// <summary>
        /// Dispatches on item.OperationUniqueName. Enum.Parse is case-sensitive and throws
        /// ArgumentNullException for a null name and ArgumentException for a name that is not a
        /// member, so such items never reach the switch. The value returned is whatever the handler
        /// returns, which for the two procedure-request operations can be null when the tendering
        /// service answers null. Exceptions from deserialization or from service calls are not
        /// caught here and reach the caller.
        /// </summary>
        public IModuleIntegrationResult Execute(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            // Every case that completes replaces this initial result with the handler's own, and
            // the default case throws, so this instance is never returned as it stands.
            IModuleIntegrationResult response = new IntegrationResult();

            string operationName = item.OperationUniqueName;
            var operation = (ConnectOperationEnum)Enum.Parse(typeof(ConnectOperationEnum), operationName);

            switch (operation)
            {
                case ConnectOperationEnum.CreateProcedure:
                    response = CreateProcedure(item, settings);
                    break;
                case ConnectOperationEnum.GetContracts:
                    response = GetProcurementContracts(item, settings);
                    break;
                case ConnectOperationEnum.GetProcedureState:
                    response = GetProcedureState(item, settings);
                    break;
                case ConnectOperationEnum.GetOffers:
                    response = GetOffers(item, settings);
                    break;
                case ConnectOperationEnum.GetOfferDetail:
                    response = GetOfferDetail(item, settings);
                    break;
                case ConnectOperationEnum.GetAwards:
                    response = GetAwards(item, settings);
                    break;
                case ConnectOperationEnum.GetMessages:
                    response = GetMessages(item, settings);
                    break;
                case ConnectOperationEnum.GetProcedureDetails:
                    response = GetProcedureInboxDetails(item, settings);
                    break;
                case ConnectOperationEnum.GetProcedureRequestInfo:
                    response = GetProcedureRequestInfo(item, settings);
                    break;
                case ConnectOperationEnum.GetProceduresRequestsList:
                    response = GetProceduresRequestsInfoList(item, settings);
                    break;
        #region Connect Factory

        #region  Documents

                case ConnectOperationEnum.DownloadDocument:
                    response = DownloadDocument(item, settings);
                    break;
                case ConnectOperationEnum.DownloadSignature:
                    response = DownloadSignature(item, settings);
                    break;

                #endregion

                case ConnectOperationEnum.UploadDocument:
                    response = UploadDocument(item, settings);
                    break;

                #endregion
                // Reached for a parsed value that has no case here, such as a numeric operation
                // name, which Enum.Parse accepts even when no member has that value, or a member
                // with no handler; the message repeats the raw operation name.
                default:
                    throw new NotImplementedException(String.Format("Operation with name {0} not found.", item.OperationUniqueName));
            }

            return response;
        }

        #endregion

        #region Methods

        #region Create Procedure

        /// <summary>
        /// Deserializes a CreateProcedureBusinessTransactionInput, maps it and asks the BLTemplate
        /// tendering service to create a buyer dossier together with its procedure. On success only
        /// the returned PPI is copied into the output. On failure the result is flagged
        /// unsuccessful and carries the service's stack trace, error code and message lists.
        /// ResponseConnect is set in both cases, so a failed call still returns an output object
        /// whose PPI was never filled.
        /// </summary>
        private IModuleIntegrationResult CreateProcedure(
            PlatformExternalItem item, 
            ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            // Success starts true and is turned false only by the service's own failure flag; an
            // exception from the client escapes instead of producing a failed result.
            result.Success = true;

            CreateProcedureBusinessTransactionOuput response = new CreateProcedureBusinessTransactionOuput();

            CreateProcedureBusinessTransactionInput request = null;
            
            // The serializer is obtained for the exact input type, so the XML in InternalData must
            // match that type's root element or Deserialize throws InvalidOperationException.
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(CreateProcedureBusinessTransactionInput));

            // A null InternalData makes the StringReader constructor throw ArgumentNullException
            // before any service is contacted; the same holds for every handler below.
            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (CreateProcedureBusinessTransactionInput)serializer.Deserialize(reader);
            }

            // The client is disposed when the using block ends, including when the return inside
            // it runs, so the result is fully built before disposal.
            using (AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapCreateBuyerDossierAndProcedureFromExternalIntegration(request);

                var createProcedureResponse = tenderingServiceClient.CreateBuyerDossierAndProcedureFromExternalIntegration(requestConnect);

                if (createProcedureResponse.Success)
                {
                    response.PPI = createProcedureResponse.PPI;
                }
                else
                {
                    result.Success = false;
                    result.StackTrace = createProcedureResponse.StackTrace;
                    result.ErrorMessagesConnect = new ErrorResult();
                    if (createProcedureResponse.ErrorCode != null)
                    {
                        // The error code travels by name: the data-contract value is turned into
                        // its member name and parsed into ExternalIntegrationErrorCodes, so both
                        // enums must share member names. For a value with no name in the
                        // data-contract enum, GetName yields null and Parse throws
                        // ArgumentNullException; a name missing from the target enum makes Parse
                        // throw ArgumentException. The same conversion appears in every handler
                        // that maps service errors.
                        result.ErrorMessagesConnect.ErrorType = (ExternalIntegrationErrorCodes)Enum.Parse(typeof(ExternalIntegrationErrorCodes), Enum.GetName(typeof(ExternalIntegrationErrorCodesDataContract), createProcedureResponse.ErrorCode.Value));
                    }
                    // Each message list is copied only when present and non-empty, so with no
                    // messages from the service these properties keep whatever the new ErrorResult
                    // holds.
                    if (createProcedureResponse.ErrorMessages != null && !createProcedureResponse.ErrorMessages.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.ErrorMessages = createProcedureResponse.ErrorMessages.Items.ToList();
                    }
                    if (createProcedureResponse.ErrorMessagesAdditional != null && !createProcedureResponse.ErrorMessagesAdditional.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.AdditionalErrorMessages = createProcedureResponse.ErrorMessagesAdditional.Items.ToList();
                    }

                }

                // Assigned after the branch so the caller receives the output object on both
                // success and failure.
                result.ResponseConnect = response;

                return result;
            }
        }

        #endregion

        #region Get Contracts

        /// <summary>
        /// Fetches procurement contracts through the BLTemplate tendering service and converts them
        /// with ConnectMapper. Unlike CreateProcedure it never sets Success to false: a null
        /// response, a null contract set or an empty list all yield a successful result whose
        /// ProcurementContracts output stays unset.
        /// </summary>
        private IModuleIntegrationResult GetProcurementContracts(
            PlatformExternalItem item, 
            ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = true;

            GetProcurementContractsBusinessTransactionOuput response = new GetProcurementContractsBusinessTransactionOuput();

            GetProcurementContractsBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetProcurementContractsBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetProcurementContractsBusinessTransactionInput)serializer.Deserialize(reader);
            }

            using (AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetProcurementContracts(request);

                var getProcurementContractsResponse = tenderingServiceClient.GetProcurementContractsConnect(requestConnect);

                // All three guards are needed because the response, its container and its Items
                // can each be missing; the output container is created only when items exist.
                if (getProcurementContractsResponse != null && getProcurementContractsResponse.ProcurementContracts != null && !getProcurementContractsResponse.ProcurementContracts.Items.IsNullOrEmpty())
                {
                    EntityList<ContractStateObject> connectContractsStates =
                    ConnectMapper.TransformProcurementContracts(getProcurementContractsResponse.ProcurementContracts.Items.ToList());
                    response.ProcurementContracts = new ContractStateResponse();
                    response.ProcurementContracts.ContractStateObjects.AddRange(connectContractsStates);
                    // The service's HasMoreEntities flag is copied unchanged, so the output tells
                    // the caller whether the service held back further contracts.
                    response.ProcurementContracts.HasMoreInformation = getProcurementContractsResponse.ProcurementContracts.HasMoreEntities;
                }

                result.ResponseConnect = response;

                return result;
            }
        }

        #endregion

        #region Get Procedure State

        /// <summary>
        /// Works in two stages over the Marketplace tendering client. First it collects PPI values:
        /// by buyer dossier reference when Reference is given, otherwise by last update date,
        /// narrowed to one object type when ObjectType is set. Then, if any PPI was found, it asks
        /// for the procedure states of all those PPIs in one call and arranges them into trees
        /// rooted at buyer dossiers. Success is set to true and never changed, so finding nothing
        /// still returns a successful result with no state objects.
        /// </summary>
        private IModuleIntegrationResult GetProcedureState(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult requestResult = new IntegrationResult();
            requestResult.Success = true;

            GetProcedureStateBusinessTransactionOuput response = new GetProcedureStateBusinessTransactionOuput();

            GetProcedureStateBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetProcedureStateBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetProcedureStateBusinessTransactionInput)serializer.Deserialize(reader);
            }

            // Created up front so either stage can write HasMoreInformation and
            // ProcedureStateObjects, and so the output is present even when nothing is found.
            response.ProcedureStateResponse = new GetProcedureStateResponse();

            GetProcedureStatesByPPIResponseMessage getProcedureStatesByPPI = null;
            // Shared between both stages: the first fills it, and its count decides whether the
            // second service call happens at all.
            List<string> listOfPPI = new List<string>();

            // This handler, GetAwards, GetMessages, both procedure-request handlers and
            // GetQuestionnaire use the Marketplace tendering client; the other tendering calls go
            // through the BLTemplate client.
            using (var tenderingServiceClient = new AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient())
            {
                //Reference
                if (!string.IsNullOrEmpty(request.Reference))
                {
                    var getPPIByBuyerDossierReference = ConnectMapper.MapGetPPIByBuyerDossierReference(request);
                    var getPPIByBuyerDossierReferenceResponse = tenderingServiceClient.GetPPIByBuyerDossierReference(getPPIByBuyerDossierReference);


                    if (getPPIByBuyerDossierReferenceResponse != null &&
                        getPPIByBuyerDossierReferenceResponse.QueryResult != null &&
                        !string.IsNullOrEmpty(getPPIByBuyerDossierReferenceResponse.QueryResult.PPI))
                    {
                        // A reference lookup yields a single PPI, so HasMoreInformation is set to
                        // false here instead of being taken from the service.
                        response.ProcedureStateResponse.HasMoreInformation = false;
                        listOfPPI.Add(getPPIByBuyerDossierReferenceResponse.QueryResult.PPI);
                    }
                }
                //PPI
                else
                {
                    // With an ObjectType each case calls its own type-specific date query; the
                    // four blocks differ only in mapper and service method. A value outside the
                    // four cases hits default and leaves listOfPPI empty, so no state query
                    // follows.
                    if (request.ObjectType != null)
                    {
                        switch (request.ObjectType.Value)
                        { 
                            //Buyer Dossier
                            case ObjectTypeExternalIntegrationEnum.BuyerDossier:
                                {
                                    var getPPIByLastUpdateDate = ConnectMapper.MapGetPPIByLastUpdateDateBuyerDossier(request);
                                    var getPPIByLastUpdateDateResponse = tenderingServiceClient.GetPPIByLastUpdateDateBuyerDossier(getPPIByLastUpdateDate);

                                    // This break leaves the switch early, skipping both
                                    // HasMoreInformation and the PPI copy when the query returned
                                    // nothing.
                                    if (getPPIByLastUpdateDateResponse == null || getPPIByLastUpdateDateResponse.QueryResult == null || getPPIByLastUpdateDateResponse.QueryResult.Items.IsNullOrEmpty())
                                        break;

                                    response.ProcedureStateResponse.HasMoreInformation =
                                           getPPIByLastUpdateDateResponse.QueryResult.HasMoreEntities;

                                    // Every returned item contributes its PPI; duplicates are not
                                    // removed before the state query.
                                    listOfPPI.AddRange(getPPIByLastUpdateDateResponse.QueryResult.Items.Select(o => o.PPI));
                                }
                                break;

                            //Procedure Request
                            case ObjectTypeExternalIntegrationEnum.ProcedureRequest:
                                {
                                    var getPPIByLastUpdateDate = ConnectMapper.MapGetPPIByLastUpdateDateProcedureRequest(request);
                                    var getPPIByLastUpdateDateResponse = tenderingServiceClient.GetPPIByLastUpdateDateProcedureRequest(getPPIByLastUpdateDate);

                                    if (getPPIByLastUpdateDateResponse == null || getPPIByLastUpdateDateResponse.QueryResult == null || getPPIByLastUpdateDateResponse.QueryResult.Items.IsNullOrEmpty())
                                        break;

                                    response.ProcedureStateResponse.HasMoreInformation =
                                           getPPIByLastUpdateDateResponse.QueryResult.HasMoreEntities;

                                    listOfPPI.AddRange(getPPIByLastUpdateDateResponse.QueryResult.Items.Select(o => o.PPI)); 
                                }
                                break;

                            //Award
                            case ObjectTypeExternalIntegrationEnum.Award:
                                {
                                    var getPPIByLastUpdateDate = ConnectMapper.MapGetPPIByLastUpdateDateAward(request);
                                    var getPPIByLastUpdateDateResponse = tenderingServiceClient.GetPPIByLastUpdateDateAward(getPPIByLastUpdateDate);

                                    if (getPPIByLastUpdateDateResponse == null || getPPIByLastUpdateDateResponse.QueryResult == null || getPPIByLastUpdateDateResponse.QueryResult.Items.IsNullOrEmpty())
                                        break;

                                    response.ProcedureStateResponse.HasMoreInformation = 
                                        getPPIByLastUpdateDateResponse.QueryResult.HasMoreEntities;

                                    listOfPPI.AddRange(getPPIByLastUpdateDateResponse.QueryResult.Items.Select(o => o.PPI));
                                }
                                break;

                            //Procurement
                            case ObjectTypeExternalIntegrationEnum.ProcurementContract:
                                {
                                    var getPPIByLastUpdateDate = ConnectMapper.MapGetPPIByLastUpdateDateProcurementContract(request);
                                    var getPPIByLastUpdateDateResponse = tenderingServiceClient.GetPPIByLastUpdateDateProcurementContract(getPPIByLastUpdateDate);

                                    if (getPPIByLastUpdateDateResponse == null || getPPIByLastUpdateDateResponse.QueryResult == null || getPPIByLastUpdateDateResponse.QueryResult.Items.IsNullOrEmpty())
                                        break;

                                    response.ProcedureStateResponse.HasMoreInformation =
                                           getPPIByLastUpdateDateResponse.QueryResult.HasMoreEntities;

                                    listOfPPI.AddRange(getPPIByLastUpdateDateResponse.QueryResult.Items.Select(o => o.PPI));
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else 
                    {

                        // Without an ObjectType the general last-update-date query is used, with
                        // no per-type narrowing.
                        var getPPIByLastUpdateDate = ConnectMapper.MapGetPPIByLastUpdateDate(request);
                        var getPPIByLastUpdateDateResponse = tenderingServiceClient.GetPPIByLastUpdateDate(getPPIByLastUpdateDate);

                        if (getPPIByLastUpdateDateResponse != null &&
                            getPPIByLastUpdateDateResponse.QueryResult != null &&
                            !getPPIByLastUpdateDateResponse.QueryResult.Items.IsNullOrEmpty())
                        {
                            response.ProcedureStateResponse.HasMoreInformation =
                                getPPIByLastUpdateDateResponse.QueryResult.HasMoreEntities;
                            listOfPPI.AddRange(getPPIByLastUpdateDateResponse.QueryResult.Items.Select(o => o.PPI));
                        }
                    }
                }

                // Skipping the call on an empty list avoids a state query with no PPIs;
                // getProcedureStatesByPPI then stays null and the tree-building block below is
                // skipped.
                if (listOfPPI.Count > 0)
                {
                    var getProcedureStatesByPPIRequestMessage = ConnectMapper.MapGetProcedureStatesByPPIRequestMessage(listOfPPI);
                    getProcedureStatesByPPI = tenderingServiceClient.GetProcedureStatesByPPI(getProcedureStatesByPPIRequestMessage);
                }
            }

            // The tree is built after the client has been disposed, since only the returned
            // message is needed from here on.
            if (getProcedureStatesByPPI != null &&
                getProcedureStatesByPPI.QueryResult != null &&
                !getProcedureStatesByPPI.QueryResult.Items.IsNullOrEmpty())
            {
                // Rows are sorted by PPI and then by ObjectType before grouping, so within each
                // PPI group rows arrive in ascending ObjectType order. A child can only attach to
                // an object already placed, so this order decides which rows find their parent.
                var groupByPPI = getProcedureStatesByPPI.QueryResult.Items.OrderBy(o => o.PPI).ThenBy(o => o.ObjectType).GroupBy(o => o.PPI);

                // Holds the root of the current group; it is reset at the start of each PPI group
                // so children of one PPI never attach to another PPI's buyer dossier.
                GetProcedureStateObject buyerDossier = null; 

                foreach(var ppi in groupByPPI)
                {
                    buyerDossier = null;

                    foreach (var result in ppi)
                    {
                        var procedureStateObject = new GetProcedureStateObject();
                        procedureStateObject.PPI = result.PPI;
                        procedureStateObject.UniqueIdentifier = result.UniqueIdentifier;
                        procedureStateObject.ParentUniqueIdentifier = result.ParentUniqueIdentifier;
                        // ObjectType is cast across enums by its numeric value, so the two
                        // object-type enums must agree in their values; BaseState below is
                        // converted by name instead.
                        procedureStateObject.ObjectType = (ObjectTypeExternalIntegrationEnum)result.ObjectType;

                        // Only buyer dossiers go into the top-level list; the other three types
                        // are placed under a parent through AddProcedureStateChild, and a row of
                        // those types with an empty ParentUniqueIdentifier is built but not added
                        // anywhere. Example for one PPI whose rows arrive as buyer dossier A,
                        // procedure request B with parent A, award C with parent B: A becomes the
                        // root, B is added to A.Childs, and C, not matching A, is found by
                        // recursing into B and added to B.Childs.
                        switch (procedureStateObject.ObjectType)
                        {
                            //Buyer Dossier
                            case ObjectTypeExternalIntegrationEnum.BuyerDossier:
                                {
                                    buyerDossier = procedureStateObject;
                                    
                                    // Each type converts its state through its own data-contract
                                    // enum name into the shared ObjectStatesEnum, so every state
                                    // name of the four source enums must also exist in
                                    // ObjectStatesEnum or Enum.Parse throws.
                                    procedureStateObject.BaseState = (ObjectStatesEnum)Enum.Parse(typeof(ObjectStatesEnum), Enum.GetName(typeof(BuyerDossierStateDataContract), result.BaseState));
                                    response.ProcedureStateResponse.ProcedureStateObjects.Add(procedureStateObject);
                                }
                                break;
                            //Procedure Request
                            case ObjectTypeExternalIntegrationEnum.ProcedureRequest:
                                {
                                    // Procedure requests, awards and contracts share this pattern:
                                    // convert the state by name, then attach under the current
                                    // dossier's tree only when a parent identifier is present.
                                    procedureStateObject.BaseState = (ObjectStatesEnum)Enum.Parse(typeof(ObjectStatesEnum), Enum.GetName(typeof(ProcedureRequestStateDataContract), result.BaseState));

                                    //Is not direct PPI
                                    if(!string.IsNullOrEmpty(procedureStateObject.ParentUniqueIdentifier))
                                        AddProcedureStateChild(procedureStateObject, buyerDossier);

                                }
                                break;
                            //Award
                            case ObjectTypeExternalIntegrationEnum.Award:
                                {
                                    procedureStateObject.BaseState = (ObjectStatesEnum)Enum.Parse(typeof(ObjectStatesEnum), Enum.GetName(typeof(AwardStateDataContract), result.BaseState));

                                    //Is not direct PPI
                                    if (!string.IsNullOrEmpty(procedureStateObject.ParentUniqueIdentifier))
                                        AddProcedureStateChild(procedureStateObject, buyerDossier);
                                }
                                break;
                            //Procurement
                            case ObjectTypeExternalIntegrationEnum.ProcurementContract:
                                {
                                    procedureStateObject.BaseState = (ObjectStatesEnum)Enum.Parse(typeof(ObjectStatesEnum), Enum.GetName(typeof(ProcurementContractStateDataContract), result.BaseState));

                                    //Is not direct PPI
                                    if (!string.IsNullOrEmpty(procedureStateObject.ParentUniqueIdentifier))
                                        AddProcedureStateChild(procedureStateObject, buyerDossier);
                                }
                                break;
                        }
                    }
                }
            }

            requestResult.ResponseConnect = response;

            return requestResult;
        }

        #endregion 

        #region Get Offers
        /// <summary>
        /// Fetches the offers of a procedure request through the BLTemplate client and converts
        /// ConnectProcedureRequestData with ConnectMapper.TransformOffers. There is no failure
        /// path: a null response or missing data leaves ProcedureRequestOfferDetail unset while
        /// Success stays true.
        /// </summary>
        private IModuleIntegrationResult GetOffers(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = true;
            GetOffersBusinessTransactionOuput response = new GetOffersBusinessTransactionOuput();

            GetOffersBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetOffersBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetOffersBusinessTransactionInput)serializer.Deserialize(reader);
            }

            using (AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetOffers(request);

                var getOffersResponse = tenderingServiceClient.GetOffersForExternalIntegration(requestConnect);
                
                if (getOffersResponse != null && getOffersResponse.ConnectProcedureRequestData != null)
                { 
                    var offerResponse = ConnectMapper.TransformOffers(getOffersResponse.ConnectProcedureRequestData);
                    response.ProcedureRequestOfferDetail = offerResponse;
                }   

                result.ResponseConnect = response;

                return result;
            }            
        }
        #endregion      
        #region Get Offer Detail

        /// <summary>
        /// Returns the detail of one offer. When the service reports success the offer is converted
        /// if present, so a successful call with no Offer still succeeds with OfferDetail unset.
        /// Any other outcome is reported as a failure carrying the service's stack trace and error
        /// details.
        /// </summary>
        private IModuleIntegrationResult GetOfferDetail(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = true;
            GetOfferDetailBusinessTransactionOuput response = new GetOfferDetailBusinessTransactionOuput();

            GetOfferDetailBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetOfferDetailBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetOfferDetailBusinessTransactionInput)serializer.Deserialize(reader);
            }

            using (AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetOfferDetail(request);

                var getOfferDetailResponse = tenderingServiceClient.GetOfferDetailForExternalIntegration(requestConnect);

                // Success and the presence of Offer are tested separately so that a successful but
                // empty answer is not treated as an error.
                if (getOfferDetailResponse != null && getOfferDetailResponse.Success)
                {
                    if (getOfferDetailResponse.Offer != null)
                    {
                        var offerResponse = ConnectMapper.TransformOfferDetail(getOfferDetailResponse.Offer);
                        response.OfferDetail = offerResponse;
                    }
                }
                else
                {
                    result.Success = false;
                    result.StackTrace = getOfferDetailResponse.StackTrace;
                    result.ErrorMessagesConnect = new ErrorResult();
                    if (getOfferDetailResponse.ErrorCode != null)
                    {
                        result.ErrorMessagesConnect.ErrorType = (ExternalIntegrationErrorCodes)Enum.Parse(typeof(ExternalIntegrationErrorCodes), Enum.GetName(typeof(ExternalIntegrationErrorCodesDataContract), getOfferDetailResponse.ErrorCode.Value));
                    }
                    if (getOfferDetailResponse.ErrorMessages != null && !getOfferDetailResponse.ErrorMessages.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.ErrorMessages = getOfferDetailResponse.ErrorMessages.Items.ToList();
                    }
                    if (getOfferDetailResponse.ErrorMessagesAdditional != null && !getOfferDetailResponse.ErrorMessagesAdditional.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.AdditionalErrorMessages = getOfferDetailResponse.ErrorMessagesAdditional.Items.ToList();
                    }
                }
                result.ResponseConnect = response;

                return result;
            }
        }
        #endregion      
        #region Get Awards
        /// <summary>
        /// Failure is tested first and uses the same error mapping as the other handlers. On
        /// success awards are converted only when the list is non-empty, so an empty list leaves
        /// AwardsObjectResponse unset instead of an empty list.
        /// </summary>
        private IModuleIntegrationResult GetAwards(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = true;

            GetAwardsBusinessTransactionOuput response = new GetAwardsBusinessTransactionOuput();

            GetAwardsBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetAwardsBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetAwardsBusinessTransactionInput)serializer.Deserialize(reader);
            }

            // Awards come from the Marketplace tendering client, not the BLTemplate one used by
            // CreateProcedure and the offer handlers.
            using (AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetAwards(request);
                
                var getAwardsResponse = tenderingServiceClient.GetAwardsConnect(requestConnect);
                if (!getAwardsResponse.Success)
                {
                    result.Success = false;
                    result.StackTrace = getAwardsResponse.StackTrace;
                    result.ErrorMessagesConnect = new ErrorResult();
                    if (getAwardsResponse.ErrorCode != null)
                    {
                        result.ErrorMessagesConnect.ErrorType = (ExternalIntegrationErrorCodes)Enum.Parse(typeof(ExternalIntegrationErrorCodes), Enum.GetName(typeof(ExternalIntegrationErrorCodesDataContract), getAwardsResponse.ErrorCode.Value));
                    }
                    if (getAwardsResponse.ErrorMessages != null && !getAwardsResponse.ErrorMessages.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.ErrorMessages = getAwardsResponse.ErrorMessages.Items.ToList();
                    }
                    if (getAwardsResponse.ErrorMessagesAdditional != null && !getAwardsResponse.ErrorMessagesAdditional.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.AdditionalErrorMessages = getAwardsResponse.ErrorMessagesAdditional.Items.ToList();
                    }
                }
                else if(getAwardsResponse.GetAwardsConnect != null &&
                    !getAwardsResponse.GetAwardsConnect.Items.IsNullOrEmpty())
                {
                    var awardsResult = ConnectMapper.TransformAwards(getAwardsResponse.GetAwardsConnect.Items.ToList());

                    response.AwardsObjectResponse = new EntityList<AwardsObjectResponse>();
                    response.AwardsObjectResponse.AddRange(awardsResult);
                    
                }
                result.ResponseConnect = response;

                return result;
            }
        }
        #endregion   
        #region GetMessages
        /// <summary>
        /// Fetches messages through the Marketplace client and converts them. Like
        /// GetProcurementContracts it always reports success and leaves the output container unset
        /// when no messages come back; HasMoreInformation copies the service's HasMoreEntities
        /// flag.
        /// </summary>
        private IModuleIntegrationResult GetMessages(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = true;

            GetMessagesBusinessTransactionOuput response = new GetMessagesBusinessTransactionOuput();

            GetMessagesBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetMessagesBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetMessagesBusinessTransactionInput)serializer.Deserialize(reader);
            }

            using (AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetMessages(request);

                var getMessagesResponse = tenderingServiceClient.GetMessagesConnect(requestConnect);

                if (getMessagesResponse != null &&
                    getMessagesResponse.GetMessagesConnect != null &&
                    !getMessagesResponse.GetMessagesConnect.Items.IsNullOrEmpty())
                {
                    var getMessagesResult = ConnectMapper.TransformMessages(getMessagesResponse.GetMessagesConnect.Items.ToList());

                    response.MessageExternalIntegrationResponse = new MessageExternalIntegrationResponse();
                    response.MessageExternalIntegrationResponse.MessageExternalIntegrationObjects.AddRange(getMessagesResult);
                    response.MessageExternalIntegrationResponse.HasMoreInformation = getMessagesResponse.GetMessagesConnect.HasMoreEntities;
                }
                
                result.ResponseConnect = response;

                return result;
            }
        }

        #endregion
        #region Get Procedure Inbox Details
        /// <summary>
        /// Reads the opening phases of a procedure inbox through the BLTemplate client. The success
        /// branch needs a successful response, at least one opening phase and no error messages;
        /// anything else, including a successful response with zero phases, is reported as a
        /// failure. On success the phases are combined with replies, companies by inbox and
        /// documents by ConnectMapper.TransformOpeningPhases, and three procedure fields are copied
        /// straight across.
        /// </summary>
        private IModuleIntegrationResult GetProcedureInboxDetails(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = true;

            GetProcedureInboxDetailsBusinessTransactionOuput response = new GetProcedureInboxDetailsBusinessTransactionOuput();

            GetProcedureInboxDetailsBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetProcedureInboxDetailsBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetProcedureInboxDetailsBusinessTransactionInput)serializer.Deserialize(reader);
            }

            using (AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetProcedureInboxDetails(request);

                var getProcedureInboxDetailResponse = tenderingServiceClient.GetProcedureInboxDetailsForExternalIntegration(requestConnect);

                if (getProcedureInboxDetailResponse != null &&
                    getProcedureInboxDetailResponse.Success &&
                    getProcedureInboxDetailResponse.OpeningPhases != null &&
                    !getProcedureInboxDetailResponse.OpeningPhases.Items.IsNullOrEmpty() &&
                    ((getProcedureInboxDetailResponse.ErrorMessages != null && getProcedureInboxDetailResponse.ErrorMessages.Items.Count().Equals(0)) || getProcedureInboxDetailResponse.ErrorMessages == null))
                {
                    // Documents and replies default to empty lists so the mapper always receives
                    // lists, even when the service omits either collection.
                    List<ReplyAnalysisDataContract> replyAnalysis = new List<ReplyAnalysisDataContract>();
                    List<DocumentDataContract> documents = new List<DocumentDataContract>();
                    if (getProcedureInboxDetailResponse.Documents != null && getProcedureInboxDetailResponse.Documents.Items != null)
                    {
                        documents = getProcedureInboxDetailResponse.Documents.Items.ToList();
                    }
                    if (getProcedureInboxDetailResponse.Replies != null && getProcedureInboxDetailResponse.Replies.Items != null)
                    {
                        replyAnalysis = getProcedureInboxDetailResponse.Replies.Items.ToList();
                    }

                    EntityList<OpeningPhaseExternalIntegration> openingPhasesList = ConnectMapper.TransformOpeningPhases(getProcedureInboxDetailResponse.OpeningPhases.Items.ToList(), replyAnalysis, getProcedureInboxDetailResponse.CompaniesByInbox, documents);
                    response.OpeningPhaseDetails = new EntityList<OpeningPhaseExternalIntegration>();
                    response.OpeningPhaseDetails.AddRange(openingPhasesList);

                    response.ProcedureReference = getProcedureInboxDetailResponse.ProcedureReference;
                    response.BusinessOperation = getProcedureInboxDetailResponse.BusinessOperation;
                    response.ProcedureType = getProcedureInboxDetailResponse.ProcedureType;
                }
                else
                {
                    result.Success = false;
                    result.StackTrace = getProcedureInboxDetailResponse.StackTrace;
                    result.ErrorMessagesConnect = new ErrorResult();
                    if (getProcedureInboxDetailResponse.ErrorCode != null)
                    {
                        result.ErrorMessagesConnect.ErrorType = (ExternalIntegrationErrorCodes)Enum.Parse(typeof(ExternalIntegrationErrorCodes), Enum.GetName(typeof(ExternalIntegrationErrorCodesDataContract), getProcedureInboxDetailResponse.ErrorCode.Value));
                    }
                    if (getProcedureInboxDetailResponse.ErrorMessages != null && !getProcedureInboxDetailResponse.ErrorMessages.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.ErrorMessages = getProcedureInboxDetailResponse.ErrorMessages.Items.ToList();
                    }
                    if (getProcedureInboxDetailResponse.ErrorMessagesAdditional != null && !getProcedureInboxDetailResponse.ErrorMessagesAdditional.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.AdditionalErrorMessages = getProcedureInboxDetailResponse.ErrorMessagesAdditional.Items.ToList();
                    }
                }

                result.ResponseConnect = response;
                return result;
            }
        }

        #endregion

        #region Download Documents

        /// <summary>
        /// Asks the documents service for a document's file path and metadata. Both the result and
        /// the output start as failures and turn successful only when the service answers with
        /// HasAccess true. Three outcomes exist: access granted fills path, name, length and
        /// signatures; access denied adds a DataOrDocumentNotAvailable error with the service's
        /// ErrorMessage placed in StackTrace; a null answer returns a failure with no error details
        /// at all.
        /// </summary>
        private IModuleIntegrationResult DownloadDocument(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = false;
            DownloadDocumentBusinessTransactionOuput response = new DownloadDocumentBusinessTransactionOuput();

            DownloadDocumentBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(DownloadDocumentBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (DownloadDocumentBusinessTransactionInput)serializer.Deserialize(reader);
            }

            response.Success = false;

            using (DocumentsServiceClient documentsServiceClient = new DocumentsServiceClient())
            {
                var requestConnect = ConnectMapper.TransformDownloadDocuments(request);

                var getDocumentFile = documentsServiceClient.GetDocumentFilePathExternalIntegration(requestConnect);

                if (getDocumentFile != null && getDocumentFile.HasAccess)
                {
                    // The file content is not read here; only its path, name and length are passed
                    // on for the caller to use.
                    response.FilePath = getDocumentFile.FilePath;
                    response.FileName = getDocumentFile.FileName;
                    response.Length = getDocumentFile.FileLength;
                    response.Signatures = getDocumentFile.Signatures.Items;
                    response.Success = true;
                    result.Success = true;
                }
                // The two ifs are exclusive through HasAccess and both need a non-null answer, so
                // a null answer falls through both and keeps the initial failure state.
                if (getDocumentFile != null && !getDocumentFile.HasAccess)
                {
                    // The error result is built from the code alone; the service's explanatory
                    // text travels in StackTrace instead.
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.DataOrDocumentNotAvailable);
                    result.StackTrace = getDocumentFile.ErrorMessage;
                }

                result.ResponseConnect = response;
                return result;
            }
        }

        /// <summary>
        /// Follows the same flow as DownloadDocument but queries the signature file path instead
        /// and copies no signature list, with the same three outcomes for granted, denied and null
        /// answers.
        /// </summary>
        private IModuleIntegrationResult DownloadSignature(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = false;
            DownloadSignatureBusinessTransactionOuput response = new DownloadSignatureBusinessTransactionOuput();

            DownloadSignatureBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(DownloadSignatureBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (DownloadSignatureBusinessTransactionInput)serializer.Deserialize(reader);
            }

            response.Success = false;

            using (DocumentsServiceClient documentsServiceClient = new DocumentsServiceClient())
            {
                var requestConnect = ConnectMapper.TransformDownloadDocuments(request);

                var getDocumentFile = documentsServiceClient.GetSignatureFilePathExternalIntegration(requestConnect);

                if (getDocumentFile != null && getDocumentFile.HasAccess)
                {
                    response.FilePath = getDocumentFile.FilePath;
                    response.FileName = getDocumentFile.FileName;
                    response.Length = getDocumentFile.FileLength;
                    response.Success = true;
                    result.Success = true;
                }
                if (getDocumentFile != null && !getDocumentFile.HasAccess)
                {
                    result.ErrorMessagesConnect = new ErrorResult(ExternalIntegrationErrorCodes.DataOrDocumentNotAvailable);
                    result.StackTrace = getDocumentFile.ErrorMessage;
                }

                result.ResponseConnect = response;
                return result;
            }
        }

        #endregion

        #region Upload Documents

        /// <summary>
        /// Hands the upload input to the BLTemplate tendering service. Success copies back the new
        /// document's unique identifier and sets both success flags; failure uses the shared error
        /// mapping with stack trace, error code and message lists.
        /// </summary>
        private IModuleIntegrationResult UploadDocument(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();
            result.Success = false;
            UploadDocumentBusinessTransactionOuput response = new UploadDocumentBusinessTransactionOuput();

            UploadDocumentBusinessTransactionInput request = null;
            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(UploadDocumentBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (UploadDocumentBusinessTransactionInput)serializer.Deserialize(reader);
            }

            using (AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.BLTemplate.Services.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.TransformUploadDocuments(request);

                var uploadDocumentResponse = tenderingServiceClient.UploadDocumentExternalIntegration(requestConnect);

                // Both response.Success and result.Success are set, so the output carries its own
                // flag apart from the integration result.
                if (uploadDocumentResponse.Success)
                {
                    response.DocumentUniqueIdentifier = uploadDocumentResponse.DocumentUniqueIdentifier;
                    response.Success = true;
                    result.Success = true;
                }
                else
                {
                    result.Success = false;
                    result.StackTrace = uploadDocumentResponse.StackTrace;
                    result.ErrorMessagesConnect = new ErrorResult();
                    if (uploadDocumentResponse.ErrorCode != null)
                    {
                        result.ErrorMessagesConnect.ErrorType = (ExternalIntegrationErrorCodes)Enum.Parse(typeof(ExternalIntegrationErrorCodes), Enum.GetName(typeof(ExternalIntegrationErrorCodesDataContract), uploadDocumentResponse.ErrorCode.Value));
                    }
                    if (uploadDocumentResponse.ErrorMessages != null && !uploadDocumentResponse.ErrorMessages.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.ErrorMessages = uploadDocumentResponse.ErrorMessages.Items.ToList();
                    }
                    if (uploadDocumentResponse.ErrorMessagesAdditional != null && !uploadDocumentResponse.ErrorMessagesAdditional.Items.IsNullOrEmpty())
                    {
                        result.ErrorMessagesConnect.AdditionalErrorMessages = uploadDocumentResponse.ErrorMessagesAdditional.Items.ToList();
                    }
                }

                result.ResponseConnect = response;
                return result;

            }
        }
        #endregion

        #region Get Procedure Request Info

        /// <summary>
        /// Returns procedure request data together with each request's questionnaire. The caller's
        /// access is checked first with ProcedureId as the dossier identifier and no PCI code; any
        /// validation message ends the call with Success false and the messages in the output,
        /// before any tendering call. After the service call the method returns null when the
        /// service answers null, so Execute can return null for this operation.
        /// </summary>
        private IModuleIntegrationResult GetProcedureRequestInfo(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();

            GetProcedureRequestInfoBusinessTransactionOuput response = new GetProcedureRequestInfoBusinessTransactionOuput();

            GetProcedureRequestInfoBusinessTransactionInput request = null;
            
            response.ErrorMessages = new List<string>();

            XmlSerializer serializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetProcedureRequestInfoBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetProcedureRequestInfoBusinessTransactionInput)serializer.Deserialize(reader);
            }
            // ProcedureId is passed in the buyerDossierUI position, so the company check compares
            // the dossier's owning company with item.CompanyCode.
            ValidateUserAccessToProcedures(item.UserCode, item.CompanyCode, null,
                request.ProcedureRequestSearchObject.ProcedureId, response.ErrorMessages);

            // The validator returns nothing and reports only by adding to ErrorMessages, so a
            // non-empty list is the sole signal to stop.
            if (response != null && response.ErrorMessages != null && response.ErrorMessages.Any())
            {
                result.Success = false;
                result.ResponseConnect = response;
                return result;
            }


            using (AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetProcedureRequest(request);

                var procedureRequestResponse = tenderingServiceClient.GetProcedureRequestConnect(requestConnect);

                // A null answer ends the method with null instead of a failed result, so
                // ResponseConnect is never set on this path.
                if (procedureRequestResponse == null)
                {
                    return null;
                }

                // ExecutionCode is optional in the service response; 0 is used when it is missing,
                // and otherwise its enum value is cast to int.
                int executionCode = 0; 
                if (procedureRequestResponse.ExecutionCode != null)
                {
                    executionCode = (int)procedureRequestResponse.ExecutionCode.Value;
                }

                // Created before the success test so ExecutionCode and ExecutionMessage can be set
                // on every path, including failure.
                response.ProcedureRequestInfo = new ProcedureRequestObjectResponse();

                // On failure only the stack trace is copied; unlike the other handlers no error
                // code or message lists are mapped. When Success is true but ProcedureRequestInfo
                // is null, neither branch runs and result.Success keeps the default of a new
                // IntegrationResult.
                if (!procedureRequestResponse.Success)
                {
                    result.Success = false;
                    result.StackTrace = procedureRequestResponse.StackTrace;
                }
                else if (procedureRequestResponse.ProcedureRequestInfo != null)
                {
                    result.Success = true;
                    
                    response.ProcedureRequestInfo.ProcedureRequestList = new EntityList<ProcedureRequestExternalIntegrationObject>();
                    
                    // All requests are converted first, then each source item gets its
                    // questionnaire. An item is matched to its converted object by ReqCode with
                    // FirstOrDefault, so with duplicate ReqCodes every questionnaire lands on the
                    // first object carrying that code. Each iteration makes its own
                    // GetQuestionnaire service call.
                    var procedureRequests = ConnectMapper.TransformGetProcedureRequest(procedureRequestResponse.ProcedureRequestInfo);
                    
                    foreach (var connectProcedure in procedureRequestResponse.ProcedureRequestInfo.Items)
                    {
                        var questionnaire =  GetQuestionnaire(connectProcedure.ConnectProcedure.Id, connectProcedure.ConnectProcedure.CategoryTypeCode);
                        
                        var newProcedureRequestExternalIntegrationObject = procedureRequests.FirstOrDefault(req => req.ReqCode == connectProcedure.ConnectProcedure.ReqCode);
                        newProcedureRequestExternalIntegrationObject.Questionnaire = ConnectMapper.TransformQuestionnaire(questionnaire);
                    }   
                    response.ProcedureRequestInfo.ProcedureRequestList = procedureRequests;
                }
                
                response.ProcedureRequestInfo.ExecutionCode = executionCode;
                // A fresh ErrorResult is set on every path past the null check, success or not.
                result.ErrorMessagesConnect = new ErrorResult();

                if (!string.IsNullOrEmpty(procedureRequestResponse.ExecutionMessage))
                {
                    response.ProcedureRequestInfo.ExecutionMessage = procedureRequestResponse.ExecutionMessage;
                }

                // Additional execution messages go to ErrorMessagesAdittional only when present;
                // otherwise that list is left unset.
                if (procedureRequestResponse.ExecutionMessagesAdditional != null && !procedureRequestResponse.ExecutionMessagesAdditional.Items.IsNullOrEmpty())
                {
                    response.ErrorMessagesAdittional = new List<string>();
                    response.ErrorMessagesAdittional.AddRange(procedureRequestResponse.ExecutionMessagesAdditional.Items);
                }

                result.ResponseConnect = response;
                return result;
            }

        }

        #endregion

        #region Get Procedures Requests List

        /// <summary>
        /// Lists procedure requests for a company identified by a PCI code. Access is checked with
        /// request.CompanyPCICode and no dossier identifier, then the Marketplace client returns
        /// the list, which AddProceduresRequestsToExternalIntegrationRequestList converts item by
        /// item. The rest mirrors GetProcedureRequestInfo: a null answer returns null,
        /// ExecutionCode defaults to 0, and failure copies only the stack trace.
        /// </summary>
        private IModuleIntegrationResult GetProceduresRequestsInfoList(PlatformExternalItem item, ExternalIntegrationSettings settings)
        {
            IModuleIntegrationResult result = new IntegrationResult();

            var response = new GetProcedureRequestsInfoBusinessTransactionOuput
            {
                ErrorMessages = new List<string>()
            };

            GetProcedureRequestsInfoBusinessTransactionInput request;
            var xmlSerializer = Fenlalio.NextSerializerHelper.Instance.Get(typeof(GetProcedureRequestsInfoBusinessTransactionInput));

            using (TextReader reader = new StringReader(item.InternalData))
            {
                request = (GetProcedureRequestsInfoBusinessTransactionInput)xmlSerializer.Deserialize(reader);
            }

            // Passing the PCI code makes the validator check that it belongs to item.CompanyCode,
            // a comparison that ignores letter case.
            ValidateUserAccessToProcedures(item.UserCode, item.CompanyCode, request.CompanyPCICode, null,
                response.ErrorMessages);

            if (response != null && response.ErrorMessages != null && response.ErrorMessages.Any())
            {
                result.Success = false;
                result.ResponseConnect = response;
                return result;
            }


            using (AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient())
            {
                var requestConnect = ConnectMapper.MapGetProceduresRequestsList(request);

                var getProceduresRequestsList = tenderingServiceClient.GetListOfProceduresRequestsConnect(requestConnect);

                if (getProceduresRequestsList == null)
                {
                    return null;
                }

                int executionCode = 0;
                if (getProceduresRequestsList.ExecutionCode != null)
                {
                    executionCode = (int)getProceduresRequestsList.ExecutionCode.Value;
                }

                response.ProcedureRequestsInfo = new ProceduresRequestsObjectResponse();

                if (!getProceduresRequestsList.Success)
                {
                    result.Success = false;
                    result.StackTrace = getProceduresRequestsList.StackTrace;
                }
                else if (getProceduresRequestsList.ProceduresRequestsList != null)
                {
                    result.Success = true;
                    // HasMoreInformation is copied only on success; on failure it keeps the value
                    // the new object starts with.
                    response.ProcedureRequestsInfo.HasMoreInformation = getProceduresRequestsList.ProceduresRequestsList.HasMoreEntities;
                    response.ProcedureRequestsInfo.ProcedureRequestsList = new EntityList<ProcedureRequestExternalIntegrationObject>();
                    // Items are appended to the list just created, so the output holds exactly the
                    // converted items of this response.
                    AddProceduresRequestsToExternalIntegrationRequestList(getProceduresRequestsList, response.ProcedureRequestsInfo.ProcedureRequestsList);
                }

                response.ProcedureRequestsInfo.ExecutionCode = executionCode;

                result.ErrorMessagesConnect = new ErrorResult();

                if (!string.IsNullOrEmpty(getProceduresRequestsList.ExecutionMessage))
                {
                    response.ProcedureRequestsInfo.ExecutionMessage = getProceduresRequestsList.ExecutionMessage;
                }

                if (getProceduresRequestsList.ExecutionMessagesAdditional != null && !getProceduresRequestsList.ExecutionMessagesAdditional.Items.IsNullOrEmpty())
                {
                    response.ErrorMessagesAdittional = new List<string>();
                    response.ErrorMessagesAdittional.AddRange(
                        getProceduresRequestsList.ExecutionMessagesAdditional.Items);
                }

                result.ResponseConnect = response;
                return result;
            }

        }

        /// <summary>
        /// Depth-first search for the node whose UniqueIdentifier equals
        /// obj.ParentUniqueIdentifier, using ordinal, case-sensitive string equality. The first
        /// node checked is parent itself; if it does not match, the search goes into each of its
        /// children in list order. The loop does not stop after a match, so if several nodes shared
        /// that identifier obj would be added under each of them. When no node matches, obj is
        /// dropped without notice.
        /// </summary>
        private void AddProcedureStateChild(GetProcedureStateObject obj, GetProcedureStateObject parent)
        {
            if (parent.UniqueIdentifier == obj.ParentUniqueIdentifier) 
            {
                parent.Childs.Add(obj);
            }
            else 
            {
                foreach (var childParent in parent.Childs)
                {
                    AddProcedureStateChild(obj, childParent);
                }
            }
            
        }

        /// <summary>
        /// Converts each item of the service list and enriches it. The company name, NIT and PCI
        /// fields come from the response's single Company, so every item of one response carries
        /// the same company values. SIIF items are attached only when the response's SIIF list has
        /// entries, and each item then gets its questionnaire through GetQuestionItems, one service
        /// call per item with a positive ProcedureRequestId.
        /// </summary>
        private void AddProceduresRequestsToExternalIntegrationRequestList(GetListOfProceduresRequestsConnectResponseMessage getListOfProceduresRequestsConnectResponseMessages, EntityList<ProcedureRequestExternalIntegrationObject> proceduresRequestsExternalIntegrationObject)
        {
            // A null target list ends the method at once, since there is nowhere to put the
            // converted items.
            if (proceduresRequestsExternalIntegrationObject == null)
            {
                return;
            }
            if (getListOfProceduresRequestsConnectResponseMessages != null
                && getListOfProceduresRequestsConnectResponseMessages.ProceduresRequestsList != null
                && getListOfProceduresRequestsConnectResponseMessages.ProceduresRequestsList.Items != null)

            {
                foreach (var proc in getListOfProceduresRequestsConnectResponseMessages.ProceduresRequestsList.Items)
                {
                    // Each converted object is enriched and added in source order, so the output
                    // keeps the service's ordering.
                    var newProceduresRequestsExternalIntegrationObject = ConnectMapper.TransformGetProceduresRequestsQueryResult(proc);

                    newProceduresRequestsExternalIntegrationObject.CompanyName = getListOfProceduresRequestsConnectResponseMessages.Company.LegalName;
                    newProceduresRequestsExternalIntegrationObject.CompanyNIT = getListOfProceduresRequestsConnectResponseMessages.Company.VAT;
                    newProceduresRequestsExternalIntegrationObject.CompanyPCI = getListOfProceduresRequestsConnectResponseMessages.Company.PCICode;

                    if (getListOfProceduresRequestsConnectResponseMessages.SIIFIntegrationList != null
                        && getListOfProceduresRequestsConnectResponseMessages.SIIFIntegrationList.Items != null
                        && getListOfProceduresRequestsConnectResponseMessages.SIIFIntegrationList.Items.Any())
                    {
                        // A missing SIIFIntegrationId becomes 0, which
                        // AddSIIFIntegrationItemsToRequest treats as no linked integration and
                        // returns without changes.
                        long currentSIIFIntegrationId = 0;

                        if (proc.SIIFIntegrationId != null)
                        {
                            currentSIIFIntegrationId = proc.SIIFIntegrationId.Value;
                        }

                        var items = getListOfProceduresRequestsConnectResponseMessages.SIIFIntegrationList.Items;

                        AddSIIFIntegrationItemsToRequest(items, currentSIIFIntegrationId, newProceduresRequestsExternalIntegrationObject);
                    }

                    // A missing ProcedureRequestId becomes 0, and GetQuestionItems then skips the
                    // service call and returns an empty questionnaire.
                    long currentProcedureRequestId = 0;

                    if (proc.ProcedureRequestId != null)
                    {
                        currentProcedureRequestId = proc.ProcedureRequestId.Value;
                    }

                    newProceduresRequestsExternalIntegrationObject.Questionnaire = GetQuestionItems(currentProcedureRequestId, proc.CategoryTypeCode);

                    proceduresRequestsExternalIntegrationObject.Add(newProceduresRequestsExternalIntegrationObject);

                }
            }
        }


        /// <summary>
        /// Finds the SIIF integration whose Id matches and splits its existing items into CDP and
        /// AVF lists on the request object. Items whose ItemType equals CDP go to SIIFItemsCDP;
        /// every other non-null item, including one with a null ItemType, goes to SIIFItemsAVF,
        /// since null != CDP is true. Example: items typed CDP, null and some other value give one
        /// CDP item and two AVF items. Both lists are created when null and appended to, not
        /// replaced.
        /// </summary>
        private void AddSIIFIntegrationItemsToRequest(
            CustomList<SIIFIntegrationDataContract> sIIFIntegrationDataContracts,
            long SIIFIntegrationId,
            ProcedureRequestExternalIntegrationObject procedureRequestExternalIntegrationObject)
        {

            // An Id of 0 or less means no integration was linked, so nothing is looked up.
            if (sIIFIntegrationDataContracts == null || SIIFIntegrationId <= 0)
            {
                return;
            }
            
            if (procedureRequestExternalIntegrationObject == null)
            {
                procedureRequestExternalIntegrationObject = new ProcedureRequestExternalIntegrationObject();
            }

            // Null entries are skipped; with duplicate Ids only the first match is used.
            var currentSIIFIntegration = sIIFIntegrationDataContracts
                .Where(x => x != null && x.Id == SIIFIntegrationId)
                .FirstOrDefault();

            // Every level down to ExistingEntities.Items is checked, so a partial structure adds
            // nothing instead of throwing.
            if (currentSIIFIntegration != null &&
                currentSIIFIntegration.Items != null &&
                 currentSIIFIntegration.Items.ExistingEntities != null &&
                    currentSIIFIntegration.Items.ExistingEntities.Items != null &&
                    currentSIIFIntegration.Items.ExistingEntities.Items.Any()
                 )
            {
                var itemsCDP = currentSIIFIntegration.Items.ExistingEntities.Items
                    .Where(x => x != null && x.ItemType != null && x.ItemType == ItemTypeEnumDataContract.CDP).ToList();


                var itemsAVF = currentSIIFIntegration.Items.ExistingEntities.Items
                    .Where(x => x != null && x.ItemType != ItemTypeEnumDataContract.CDP).ToList();

                var convertedCdpItems = ConnectMapper.TransformListOfSIIFIntegrationItemUpdateDataContract(itemsCDP, null);

                if (procedureRequestExternalIntegrationObject.SIIFItemsCDP == null)
                {
                    procedureRequestExternalIntegrationObject.SIIFItemsCDP = new EntityList<SIIFIntegrationItemConnect>();
                }

                procedureRequestExternalIntegrationObject.SIIFItemsCDP.AddRange(convertedCdpItems);

                var convertedAVFItems = ConnectMapper.TransformListOfSIIFIntegrationItemUpdateDataContract(itemsAVF, null);

                if (procedureRequestExternalIntegrationObject.SIIFItemsAVF == null)
                {
                    procedureRequestExternalIntegrationObject.SIIFItemsAVF = new EntityList<SIIFIntegrationItemConnect>();
                }

                procedureRequestExternalIntegrationObject.SIIFItemsAVF.AddRange(convertedAVFItems);


            }
        }

        #endregion

        /// <summary>
        /// Returns a converted questionnaire that is never null: an empty EntityList when
        /// procedureRequestId is 0 or negative, or when GetQuestionnaire returns null or no items.
        /// Only a positive id triggers the service call.
        /// </summary>
        private EntityList<QuestionItems> GetQuestionItems(long procedureRequestId, string categoryTypeCode)
        {
            var questionnaireList = new CustomList<QuestionItemsDataContract>();
            var resultQuestionnaireList = new EntityList<QuestionItems>();

            if (procedureRequestId > 0)
            {
                questionnaireList = GetQuestionnaire(procedureRequestId, categoryTypeCode);
            }

            // A null questionnaire from GetQuestionnaire is caught here, keeping the empty list as
            // the result.
            if (questionnaireList != null && questionnaireList.Any())
            {
                resultQuestionnaireList = ConnectMapper.TransformQuestionnaire(questionnaireList);
            }

            return resultQuestionnaireList;
        }

        /// <summary>
        /// Internal rather than private; it is called directly by GetProcedureRequestInfo as well
        /// as through GetQuestionItems. It opens its own Marketplace tendering client per call,
        /// sends the id as ProcedureId with the category code, and returns the raw item list, or
        /// null when the response or its QuestionnaireList is missing. The client is disposed
        /// before the response is inspected.
        /// </summary>
        internal CustomList<QuestionItemsDataContract> GetQuestionnaire(long RequestId, string categoryTypeCode)
        {
            GetProcedureQuestionItemListResponseMessage getProcedureQuestionListResponse=null;

            using (AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient tenderingServiceClient = new AlneDex.Services.Marketplace.Contracts.Tendering.TenderingServiceClient())
            {
                // The request message is built from BusinessTransaction.CurrentContext, so the
                // current business transaction context goes along with the call; the three
                // validator helpers below build their messages the same way.
                var getProcedureQuestionListMessage = new GetProcedureQuestionItemListRequestMessage(BusinessTransaction.CurrentContext);
                getProcedureQuestionListMessage.ProcedureId = RequestId;
                getProcedureQuestionListMessage.CategoryTypeCode = categoryTypeCode;
                getProcedureQuestionListResponse = tenderingServiceClient.GetProcedureQuestionItemList(getProcedureQuestionListMessage);
            }

            if (getProcedureQuestionListResponse != null && getProcedureQuestionListResponse.QuestionnaireList != null)
            {
                return getProcedureQuestionListResponse.QuestionnaireList.Items;
            }
            else
            {
                return null;
            }
        }

        #region Validators

        /// <summary>
        /// Reports problems only by adding at most one message to errorMessages, which both shown
        /// callers treat as denial. Checks run in order: empty userCode, then empty companyCode,
        /// each ending validation with its own translated message. Then, if a dossier identifier is
        /// given and the company has no access to it, or a PCI code is given and does not belong to
        /// the company, the user must hold the all-procedures permission or a third message is
        /// added. With both identifiers null no remote call is made and the check passes.
        /// </summary>
        private void ValidateUserAccessToProcedures(string userCode, string companyCode, string pciCode, string buyerDossierUI, List<string> errorMessages)
        {

            if (errorMessages == null)
            {
                errorMessages = new List<string>();
            }

            if (string.IsNullOrEmpty(userCode))
            {
                var message = TranslatorManager.GetSentenceValue(MarketplaceSentences.ExternalIntegrationMessages.UserCodeCannotBeNullOrEmpty, SentenceTypeDataContract.Message, MarketplaceSentences.ExternalIntegrationMessages.UserCodeCannotBeNullOrEmpty_DefaultValue);
                errorMessages.Add(message);
                return;
            }

            if (string.IsNullOrEmpty(companyCode))
            {
                var message = TranslatorManager.GetSentenceValue(MarketplaceSentences.ExternalIntegrationMessages.CompanyCodeCannotBeNullOrEmpty, SentenceTypeDataContract.Message, MarketplaceSentences.ExternalIntegrationMessages.CompanyCodeCannotBeNullOrEmpty_DefaultValue);
                errorMessages.Add(message);
                return;
            }


            // Short-circuit evaluation means the dossier and PCI lookups run only for non-null
            // arguments, and the PCI check is skipped once the dossier check has already failed.
            // Example: buyerDossierUI null and pciCode owned by another company makes the
            // condition true, so UserHasAdvancedPermissions decides; if the user holds it, no
            // message is added and the request proceeds.
            if ((buyerDossierUI != null && !CompanyHasAccessToBuyerDossier(companyCode, buyerDossierUI))
                || (pciCode != null && !PCICodeBelongsToCompany(companyCode, pciCode)))
            {
                if (!UserHasAdvancedPermissions(userCode))
                {
                    var message = TranslatorManager.GetSentenceValue(MarketplaceSentences.ExternalIntegrationMessages.UserDoesNotHaveAdvancedPermissions, SentenceTypeDataContract.Message, MarketplaceSentences.ExternalIntegrationMessages.UserDoesNotHaveAdvancedPermissions_DefaultValue);
                    errorMessages.Add(message);
                    return;
                }
            }

        }

        /// <summary>
        /// Looks up the procedure profile instance for the dossier identifier and grants access
        /// only when its CompanyCode equals companyCode exactly; this comparison is case-sensitive,
        /// unlike the one in PCICodeBelongsToCompany. A null response or QueryResult counts as no
        /// access.
        /// </summary>
        private bool CompanyHasAccessToBuyerDossier(string companyCode, string buyerDossierUI)
        {
            GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage procedureProfileInstance;
            using (ProcedureProfileServiceClient procedureProfileServiceClient = new ProcedureProfileServiceClient())
            {
                GetProcedureProfileInstanceByDossierUniqueIdentifierRequestMessage getProcedureProfileInstanceRequestMessage =
                    new GetProcedureProfileInstanceByDossierUniqueIdentifierRequestMessage(BusinessTransaction.CurrentContext);

                getProcedureProfileInstanceRequestMessage.DossierUniqueIdentifier = buyerDossierUI;
                procedureProfileInstance = procedureProfileServiceClient.GetProcedureProfileInstanceByDossierUniqueIdentifier(getProcedureProfileInstanceRequestMessage);
            }
            
            return procedureProfileInstance != null &&
                procedureProfileInstance.QueryResult != null &&
                procedureProfileInstance.QueryResult.CompanyCode.Equals(companyCode);

        }

        /// <summary>
        /// Resolves the PCI code to a company code through the companies service and compares both
        /// after ToLower, so ABC and abc match. A null response or QueryResult yields false.
        /// </summary>
        private bool PCICodeBelongsToCompany(string companyCode, string pciCode)
        {
            GetCompanyCodeByPCICodeResponseMessage responseCompanyByPCICodeRequest;
            using (CompaniesServiceClient companiesServiceClient = new CompaniesServiceClient())
            {
                GetCompanyCodeByPCICodeRequestMessage getCompanyByPCICodeRequestMessage =
                    new GetCompanyCodeByPCICodeRequestMessage(BusinessTransaction.CurrentContext);

                getCompanyByPCICodeRequestMessage.CompanyPCICode = pciCode;
                responseCompanyByPCICodeRequest = companiesServiceClient.GetCompanyCodeByPCICode(getCompanyByPCICodeRequestMessage);
            }
            
            return responseCompanyByPCICodeRequest != null &&
                responseCompanyByPCICodeRequest.QueryResult != null &&
                string.Equals(responseCompanyByPCICodeRequest.QueryResult.Code.ToLower(), companyCode.ToLower());

        }
        /// <summary>
        /// Loads the user by code and returns the HasAccessToAllProcedures flag; a missing response
        /// or query result counts as no permission, so a lookup that finds no user denies the
        /// override.
        /// </summary>
        private bool UserHasAdvancedPermissions(string userCode)
        {
            GetUserByUserCodeResponseMessage responseGetUserByUserCodeRequest;
            using (UsersServiceClient usersServiceClient = new UsersServiceClient())
            {
                GetUserByUserCodeRequestMessage getUserByUserCodeRequestMessage =
                    new GetUserByUserCodeRequestMessage(BusinessTransaction.CurrentContext);

                getUserByUserCodeRequestMessage.UserCode = userCode;
                responseGetUserByUserCodeRequest = usersServiceClient.GetUserByUserCode(getUserByUserCodeRequestMessage);
            }
            
            return responseGetUserByUserCodeRequest != null && responseGetUserByUserCodeRequest.QueryResult != null
                && responseGetUserByUserCodeRequest.QueryResult.HasAccessToAllProcedures;
        }

        #endregion

        #endregion
    }
}
