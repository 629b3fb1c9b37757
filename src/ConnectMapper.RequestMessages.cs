/*
 * Converts incoming Connect business-transaction inputs into the request messages that tendering
 * and document services expect. Each method builds a new message bound to
 * BusinessTransaction.CurrentContext, copies fields across from the input, and returns the message
 * without calling any service. Many of the methods also stamp the company code from that same
 * ambient context, so callers must invoke them while a business transaction context is current.
 * Three of the last-update-date mappers also turn an optional shared state value into a
 * target-specific state enum by matching member names, and they throw when no name matches.
 */
using System;
using System.Collections.Generic;
using Fenlalio.CommonLibrary.BusinessTransactions;
using AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions;

namespace ExternalIntegration.ConnectModule.v1
{
    public static partial class ConnectMapper
    {

        /// <summary>
        /// The company code comes from the current context, not from the input, so a caller cannot
        /// query another company's contracts by filling a field. Every other value is read from
        /// Input.GetProcurementContractsObject, so that nested object must be non-null or the first
        /// read throws a NullReferenceException. The paging bounds PageFrom and PageTo are passed
        /// through unchanged.
        /// </summary>
        public static AlneDex.BLTemplate.Services.Contracts.Tendering.GetProcurementContractsConnectRequestMessage MapGetProcurementContracts(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcurementContractsBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.BLTemplate.Services.Contracts.Tendering.GetProcurementContractsConnectRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.CompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            transformedObject.DateFrom = Input.GetProcurementContractsObject.DateFrom;
            transformedObject.DateTo = Input.GetProcurementContractsObject.DateTo;
            transformedObject.PageFrom = Input.GetProcurementContractsObject.PageFrom;
            transformedObject.PageTo = Input.GetProcurementContractsObject.PageTo;
            transformedObject.PPI = Input.GetProcurementContractsObject.PPI;
            transformedObject.UniqueIdentifier = Input.GetProcurementContractsObject.UniqueIdentifier;

            return transformedObject;
        }

        /// <summary>
        /// Unlike the procurement-contract mapper, this one sets no company code on the message. It
        /// only copies the award filters, the date range and the paging bounds from
        /// Input.GetAwardsObject, which must be non-null.
        /// </summary>
        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetAwardsConnectRequestMessage MapGetAwards(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetAwardsBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetAwardsConnectRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.AwardUniqueIdentifier = Input.GetAwardsObject.AwardUniqueIdentifier;
            transformedObject.BuyerDossierPPI = Input.GetAwardsObject.BuyerDossierPPI;
            transformedObject.DateFrom = Input.GetAwardsObject.DateFrom;
            transformedObject.DateTo = Input.GetAwardsObject.DateTo;
            transformedObject.PageFrom = Input.GetAwardsObject.PageFrom;
            transformedObject.PageTo = Input.GetAwardsObject.PageTo;

            return transformedObject;
        }


        /// <summary>
        /// Only Reference and the context's company code are used. The dates, paging and state
        /// carried by the shared GetProcedureStateBusinessTransactionInput are ignored here.
        /// </summary>
        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByBuyerDossierReferenceRequestMessage MapGetPPIByBuyerDossierReference(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureStateBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByBuyerDossierReferenceRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.Reference = Input.Reference;
            transformedObject.LoggedCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            return transformedObject;
        }

        /// <summary>
        /// Paging fields are renamed here, PageFrom becoming StartIdx and PageTo becoming EndIdx,
        /// with their values unchanged. For example, an input with PageFrom 1 and PageTo 50 yields
        /// StartIdx 1 and EndIdx 50. Input.State is not mapped for this general query.
        /// </summary>
        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateRequestMessage MapGetPPIByLastUpdateDate(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureStateBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.LoggedCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            transformedObject.DateFrom = Input.DateFrom;
            transformedObject.DateTo = Input.DateTo;
            transformedObject.StartIdx = Input.PageFrom;
            transformedObject.EndIdx = Input.PageTo;

            return transformedObject;
        }

        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateBuyerDossierRequestMessage MapGetPPIByLastUpdateDateBuyerDossier(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureStateBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateBuyerDossierRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.LoggedCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            transformedObject.DateFrom = Input.DateFrom;
            transformedObject.DateTo = Input.DateTo;
            transformedObject.StartIdx = Input.PageFrom;
            transformedObject.EndIdx = Input.PageTo;

            // A null State means no state filter, so the message's State keeps whatever default
            // its constructor gives it.
            if (Input.State != null)
            {
                AlneDex.Services.Marketplace.Contracts.Tendering.BuyerDossierStateDataContract state;
                // The state is translated by name, not by numeric value. Enum.GetName returns the
                // ObjectStatesEnum member name for Input.State, and Enum.TryParse then looks for a
                // BuyerDossierStateDataContract member with exactly that name. Matching is
                // case-sensitive with this overload. If two members share a name they map even
                // when their underlying numbers differ. If Input.State holds a value with no
                // defined name, GetName returns null, TryParse fails, and the else branch throws.
                if (Enum.TryParse(Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ObjectStatesEnum), Input.State), out state))
                {
                    transformedObject.State = state;
                }
                else
                {
                    // A plain Exception is raised, so callers cannot catch it by a narrower type.
                    // When the incoming value had no defined name, the {0} placeholder renders as
                    // empty text.
                    throw new Exception(String.Format("State {0} is not valid for BuyerDossier.", Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ObjectStatesEnum), Input.State)));
                }
            }

            return transformedObject;
        }

        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateProcedureRequestRequestMessage MapGetPPIByLastUpdateDateProcedureRequest(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureStateBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateProcedureRequestRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.LoggedCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            transformedObject.DateFrom = Input.DateFrom;
            transformedObject.DateTo = Input.DateTo;
            transformedObject.StartIdx = Input.PageFrom;
            transformedObject.EndIdx = Input.PageTo;

            if (Input.State != null)
            {
                AlneDex.Services.Marketplace.Contracts.Tendering.ProcedureRequestStateDataContract state;
                // Uses the same name-based translation as the buyer-dossier mapper, but against
                // ProcedureRequestStateDataContract. A state name accepted for one target enum can
                // still be rejected here if this enum lacks it.
                if (Enum.TryParse(Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ObjectStatesEnum), Input.State), out state))
                {
                    transformedObject.State = state;
                }
                else
                {
                    throw new Exception(String.Format("State {0} is not valid for Request.", Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ObjectStatesEnum), Input.State)));
                }
            }

            return transformedObject;
        }

        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateAwardRequestMessage MapGetPPIByLastUpdateDateAward(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureStateBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateAwardRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.LoggedCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            transformedObject.DateFrom = Input.DateFrom;
            transformedObject.DateTo = Input.DateTo;
            transformedObject.StartIdx = Input.PageFrom;
            transformedObject.EndIdx = Input.PageTo;

            if (Input.State != null)
            {
                AlneDex.Services.Marketplace.Contracts.Tendering.AwardStateDataContract state;
                // Uses the same name-based translation again, this time against
                // AwardStateDataContract. Its error text names Award, so failures can be told
                // apart from the other two state mappers.
                if (Enum.TryParse(Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ObjectStatesEnum), Input.State), out state))
                {
                    transformedObject.State = state;
                }
                else
                {
                    throw new Exception(String.Format("State {0} is not valid for Award.", Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ObjectStatesEnum), Input.State)));
                }
            }

            return transformedObject;
        }


        /// <summary>
        /// This one copies the company code, dates and paging exactly like the other
        /// last-update-date mappers. It has no state branch, so any Input.State value is dropped
        /// rather than rejected.
        /// </summary>
        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateProcurementContractRequestMessage MapGetPPIByLastUpdateDateProcurementContract(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureStateBusinessTransactionInput Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetPPIByLastUpdateDateProcurementContractRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.LoggedCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            transformedObject.DateFrom = Input.DateFrom;
            transformedObject.DateTo = Input.DateTo;
            transformedObject.StartIdx = Input.PageFrom;
            transformedObject.EndIdx = Input.PageTo;

            return transformedObject;
        }


        /// <summary>
        /// The caller's list of PPI strings is wrapped in a StringListDataRecord. No company code
        /// or paging is added, and the list's contents and order are passed as given.
        /// </summary>
        public static AlneDex.Services.Marketplace.Contracts.Tendering.GetProcedureStatesByPPIRequestMessage MapGetProcedureStatesByPPIRequestMessage(System.Collections.Generic.List<string> Input)
        {
            var transformedObject = new AlneDex.Services.Marketplace.Contracts.Tendering.GetProcedureStatesByPPIRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.PPIs = new Fenlalio.CommonLibrary.Collections.StringListDataRecord(Input);
            return transformedObject;
        }

        public static AlneDex.BLTemplate.Services.Contracts.Tendering.GetProcedureInboxDetailsForExternalIntegrationRequestMessage MapGetProcedureInboxDetails(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureInboxDetailsBusinessTransactionInput Input)
        {
            // Only the procedure request identifier is carried over. All other context-dependent
            // data comes from the message's constructor.
            var transformedObject = new AlneDex.BLTemplate.Services.Contracts.Tendering.GetProcedureInboxDetailsForExternalIntegrationRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.ProcedureRequestUniqueIdentifier = Input.ProcedureRequestUniqueIdentifier;

            return transformedObject;
        }
        // ConnectFiles
        public static Fenlalio.CommonLibrary.Services.Contracts.Documents.GetDocumentFilePathExternalIntegrationRequestMessage TransformDownloadDocuments(DownloadDocumentBusinessTransactionInput Input)
        {
            // The name TransformDownloadDocuments is shared with the signature overload below. The
            // compiler picks between them by the input's type, so this one handles
            // DownloadDocumentBusinessTransactionInput and yields a document file-path request.
            var transformedObject = new Fenlalio.CommonLibrary.Services.Contracts.Documents.GetDocumentFilePathExternalIntegrationRequestMessage(BusinessTransaction.CurrentContext);

            transformedObject.DocumentUniqueIdentifier = Input.DocumentUniqueIdentifier;


            return transformedObject;
        }

        public static Fenlalio.CommonLibrary.Services.Contracts.Documents.GetSignatureFilePathExternalIntegrationRequestMessage TransformDownloadDocuments(DownloadSignatureBusinessTransactionInput Input)
        {
            // This is the signature overload, chosen for
            // DownloadSignatureBusinessTransactionInput. It differs from the document version only
            // in the message type built and in copying SignatureUniqueIdentifier instead of a
            // document identifier.
            var transformedObject = new Fenlalio.CommonLibrary.Services.Contracts.Documents.GetSignatureFilePathExternalIntegrationRequestMessage(BusinessTransaction.CurrentContext);
            transformedObject.SignatureUniqueIdentifier = Input.SignatureUniqueIdentifier;

            return transformedObject;
        }
    }
}
