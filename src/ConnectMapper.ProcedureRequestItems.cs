/*
 * Turns business-transaction input and marketplace data contracts into connect request messages
 * and connect entities. MapGetProceduresRequestsList fills a paging request and substitutes
 * defaults for missing page bounds. The Transform methods each build a new EntityList and copy
 * fields from each contract into a fresh entity. TransformQuestionnaire hands every element to
 * TransformQuestionItems, so a malformed element becomes an empty QuestionItems instead of being
 * skipped. Absent input is handled differently per method: an empty list, an empty object, or null
 * for locations.
 */
namespace ExternalIntegration.ConnectModule.v1
{
    using AlneDex.ExternalIntegration.Entities.Connect;
    using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
    using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
    using AlneDex.Services.Marketplace.Contracts.Tendering;
    using System.Collections.Generic;
    using Fenlalio.CommonLibrary.BusinessTransactions;
    using Fenlalio.CommonLibrary.Collections;
    using Fenlalio.CommonLibrary.Entities;
    using Fenlalio.CommonLibrary.Services.Contracts.Documents;
    using Fenlalio.Translator.Services.Contracts.Core;

    public static partial class ConnectMapper
    {
        public static GetListOfProceduresRequestsConnectRequestMessage MapGetProceduresRequestsList(GetProcedureRequestsInfoBusinessTransactionInput Input)
        {
            // The caller context comes from the ambient BusinessTransaction.CurrentContext, not
            // from Input.
            GetListOfProceduresRequestsConnectRequestMessage result = new GetListOfProceduresRequestsConnectRequestMessage(BusinessTransaction.CurrentContext);
            result.CompanyPCICode = Input.CompanyPCICode;
            // Both dates are read through Value, so a null FromDate or UntilDate throws
            // InvalidOperationException before the page defaults are applied.
            result.InitialCreationDate = Input.FromDate.Value;
            result.EndCreationDate = Input.UntilDate.Value;
            // A null, zero or negative page start becomes 1; for example PageFrom -2 gives 1, and
            // PageFrom 3 stays 3.
            result.PageFrom = Input.PageFrom == null || Input.PageFrom <= 0 ? 1 : Input.PageFrom.Value;
            // PageTo follows the same rule but defaults to 5, so two null page bounds request
            // pages 1 through 5.
            result.PageTo = Input.PageTo == null || Input.PageTo <= 0 ? 5 : Input.PageTo.Value;
            return result;
        }

        /// <summary>
        /// Copies each SIIF update contract into a new connect item, keeping list order and
        /// translating the integration state to text.
        /// </summary>
        public static EntityList<SIIFIntegrationItemConnect> TransformListOfSIIFIntegrationItemUpdateDataContract(List<SIIFIntegrationItemUpdateDataContract> listOfSIIFIntegrationItemUpdateDataContract, Fenlalio.CommonLibrary.SOA.IRequestCaller CurrentContext = null)
        {
            EntityList<SIIFIntegrationItemConnect> result = new EntityList<SIIFIntegrationItemConnect>();
            
            // The list is enumerated directly, so it must not be null.
            foreach (SIIFIntegrationItemUpdateDataContract siifDC in listOfSIIFIntegrationItemUpdateDataContract)
            {
                SIIFIntegrationItemConnect siifItemConnect = new SIIFIntegrationItemConnect();
                siifItemConnect.Code = siifDC.Code;
                siifItemConnect.Balance = siifDC.Balance;
                siifItemConnect.UsedValue = siifDC.UsedValue;
                siifItemConnect.PCICode = siifDC.PCICode;
                // The translator key is the fixed prefix plus the enum member name, so member X
                // gives Marketplace.ExternalIntegration.ItemIntegrationStateEnum.X; the member
                // name is also passed as the third argument.
                siifItemConnect.IntegrationState = Fenlalio.Translator.Services.Contracts.Core.TranslatorManager.GetSentenceValue(string.Format("Marketplace.ExternalIntegration.ItemIntegrationStateEnum.{0}", siifDC.IntegrationState.ToString()), SentenceTypeDataContract.SYSTEM, siifDC.IntegrationState.ToString());
                result.Add(siifItemConnect);
            }
            return result;
        }

        public static EntityList<QuestionItems> TransformQuestionnaire(CustomList<QuestionItemsDataContract> QuestionItemsDataContractList)
        {
            EntityList<QuestionItems> result = new EntityList<QuestionItems>();
            // A null list yields an empty EntityList, never null, so callers can enumerate the
            // result directly.
            if (QuestionItemsDataContractList != null)
            {
                foreach (QuestionItemsDataContract item in QuestionItemsDataContractList)
                {
                    // Elements map one to one, so the result has as many entries as the input,
                    // even when some entries are empty objects.
                    QuestionItems questionItems = TransformQuestionItems(item);
                    result.Add(questionItems);
                }
            }
            return result;
        }

        public static QuestionItems TransformQuestionItems(QuestionItemsDataContract questionItemsDataContract)
        {
            // If any link from the contract down to ExistingEntities.Items is missing, an empty
            // QuestionItems is returned, and Description is dropped even when the contract has
            // one.
            if (questionItemsDataContract == null ||
                questionItemsDataContract.QuestionItemConnect == null ||
                questionItemsDataContract.QuestionItemConnect.ExistingEntities == null ||
                questionItemsDataContract.QuestionItemConnect.ExistingEntities.Items == null)
            {
                return new QuestionItems();
            }

            QuestionItems questionItems = new QuestionItems();
            questionItems.Description = questionItemsDataContract.Description;
            // The list is created before the loop, so a contract with zero items still yields a
            // non-null, empty QuestionItemConnect.
            questionItems.QuestionItemConnect = new EntityList<ProcedureQuestionItemConnect>();
            foreach (ProcedureQuestionItemConnectUpdateDataContract item in questionItemsDataContract.QuestionItemConnect.ExistingEntities.Items)
            {
                ProcedureQuestionItemConnect procedureQuestionItemConnect = new ProcedureQuestionItemConnect();
                procedureQuestionItemConnect.CategoryCode = item.CategoryCode;
                procedureQuestionItemConnect.CategoryName = item.CategoryName;
                procedureQuestionItemConnect.CeilingPrice = item.CeilingPrice;
                procedureQuestionItemConnect.Unit = item.Unit;
                procedureQuestionItemConnect.Quantity = item.Quantity;
                questionItems.QuestionItemConnect.Add(procedureQuestionItemConnect);
            }
            return questionItems;
        }

        /// <summary>
        /// This is a private nested helper, so its conversions can only be reached from inside
        /// ConnectMapper.
        /// </summary>
        private static class ProcurementContractTransformer 
        {
            public static EntityList<LocationObject> TransformAdditionalContractLocations(LocationObjectConnectCUDListDataContract inAdditionalContractLocations)
            {
                // A null wrapper, a null ExistingEntities or a count of zero returns null rather
                // than an empty list.
                if (inAdditionalContractLocations == null || inAdditionalContractLocations.ExistingEntities == null || inAdditionalContractLocations.ExistingEntities.Count == 0)
                {
                    return null;
                }

                EntityList<LocationObject> returnValue = new EntityList<LocationObject>();

                // Each location contract becomes one LocationObject with its six address fields
                // copied.
                foreach (LocationObjectConnectUpdateDataContract locObjDataContract in inAdditionalContractLocations.ExistingEntities.Items)
                {
                    returnValue.Add(new LocationObject
                    {
                        ContractLocation = locObjDataContract.ContractLocation,
                        ContractCountry = locObjDataContract.ContractCountry,
                        ContractStateCity = locObjDataContract.ContractStateCity,
                        ContractProvince = locObjDataContract.ContractProvince,
                        ContractAddress = locObjDataContract.ContractAddress,
                        ContractZipCode = locObjDataContract.ContractZipCode
                    });
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Members carry explicit values 0 through 15, so each numeric value stays fixed if the
        /// members are reordered.
        /// </summary>
        private enum CategorizationIdentifierEnum
        {
            CPV_MAIN_OBJECT = 0,
            CPV_SUPPLEMENTARY_OBJECT = 1,
            CPV_ADDITIONAL_OBJECT = 2,
            CPV_ADDITIONAL_MAIN_ITEM = 3,
            CPV_ADDITIONAL_SUPPLEMENTAY_ITEM = 4,
            VORCAT_MAIN_OBJECT = 5,
            NIPEZ_MAIN_OBJECT = 6,
            CPV_ADDITIONAL_PARENT = 7,
            UNSPSC_MAIN_OBJECT = 8,
            UNSPSC_GROUP = 9,
            SOA_MAIN_OBJECT = 10,
            SOA_ADDITIONAL_OBJECT = 11,
            SOA_ADDITIONAL_PARENT = 12,
            SOA_ADDITIONAL_MAIN_ITEM = 13,
            PCR_MAIN_OBJECT = 14,
            PCR_SUPPLEMENTARY_OBJECT = 15
        }
    }
}
