/*
 * Turns an external create-procedure input into one request message that asks for a buyer dossier
 * and its procedure to be created together. The dossier data is read first and is required. It is
 * copied field by field, along with its categories, languages, locations and internal comments.
 * The whole procedure section is built only when procedure data is supplied. Integration enums are
 * translated into service enums by member name. Lot prices can replace the procedure's own base
 * prices. The ambient BusinessTransaction.CurrentContext supplies the context, company code and
 * user code that are stamped onto the message and several of its children.
 */
using AlneDex.BLTemplate.Services.Contracts.Tendering;
using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
using AlneDex.Services.Marketplace.Contracts.Common;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using System;
using System.Collections.Generic;
using System.Linq;
using Fenlalio.CommonLibrary.BusinessTransactions;
using Fenlalio.CommonLibrary.Collections;

namespace ExternalIntegration.ConnectModule.v1
{
    public static partial class ConnectMapper
    {
        /// <summary>
        /// Builds and returns a new request message on each call and changes nothing on Input.
        /// Input and Input.BuyerDossierData are dereferenced without a null check, so both must be
        /// set. Input.ProcedureRequestData is optional: when it is null, the returned message
        /// carries only dossier-level data and ProcedureRequest stays unset. Child lists and
        /// dictionaries are created only when their source has content. Callers must therefore
        /// expect null collections on the result rather than empty ones.
        /// </summary>
        public static CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage MapCreateBuyerDossierAndProcedureFromExternalIntegration(CreateProcedureBusinessTransactionInput Input)
        {
            // The message is tied to the current business transaction context at construction. The
            // same context is read again further down for the company and user codes. A call made
            // outside a transaction would fail here, before any field is copied.
            CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage createBuyerDossierAndProcedureFromExternalIntegration = new CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage(BusinessTransaction.CurrentContext);

            // The catalogue identifier is fed from the e-procurement profile identifier. The
            // target and source names differ, so the pairing is fixed here and is not derived from
            // the names.
            createBuyerDossierAndProcedureFromExternalIntegration.CatalogUniqueIdentifier = Input.EProcurementProfileIdentifier;
            createBuyerDossierAndProcedureFromExternalIntegration.ProcedureTeamIntegrationUniqueIdentifier = Input.ProcedureTeamIntegrationUniqueIdentifier;


            // The dossier contract is created up front because every assignment below writes into
            // it, and the enum and list branches further down rely on it being non-null.
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier = new BuyerDossierDataContract();
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Reference = Input.BuyerDossierData.Reference;
            // OperationReference is written to the request message itself, not to the nested
            // BuyerDossier, even though it comes from the dossier data.
            createBuyerDossierAndProcedureFromExternalIntegration.OperationReference = Input.BuyerDossierData.OperationReference;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Name = Input.BuyerDossierData.Name;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Description = Input.BuyerDossierData.Description;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.SubProcedureTypeCode = Input.BuyerDossierData.SubProcedureTypeCode;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.LegalFrameworkCode = Input.BuyerDossierData.LegalFrameworkCode;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.SpecificLegalFrameworkCode = Input.BuyerDossierData.SpecificLegalFrameworkCode;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.TypeOfContractCode = Input.BuyerDossierData.TypeOfContractCode;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.SubTypeOfContractCode = Input.BuyerDossierData.SubTypeOfContractCode;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Duration = Input.BuyerDossierData.Duration;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.ContractEndDate = Input.BuyerDossierData.ContractEndDate;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.JustificationTypeOfContractCode = Input.BuyerDossierData.JustificationTypeOfContractCode;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.SameAddressOfOperation = Input.BuyerDossierData.SameAddressOfOperation;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.BudgetItem = Input.BuyerDossierData.BudgetItem;
            // Several fields are renamed in transit: ProcedureCurrency goes to
            // ProcedureCurrencyCode, EstimatedValue to BasePrice and EstimatedValueCurrency to
            // ProcedureCurrencyRangeCode. When changing either model, keep these pairs aligned by
            // meaning, not by name.
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.ProcedureCurrencyCode = Input.BuyerDossierData.ProcedureCurrency;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.AcquisitionFromAnnualPurchasingPlan = Input.BuyerDossierData.AcquisitionFromAnnualPurchasingPlan;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.IsEstimatedValueExact = Input.BuyerDossierData.IsEstimatedValueExact;
            // The dossier's BasePrice is the estimated value from the dossier data. It is separate
            // from ProcedureRequest.BasePrice, which the lot totals further down may override.
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.BasePrice = Input.BuyerDossierData.EstimatedValue;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.ProcedureCurrencyRangeCode = Input.BuyerDossierData.EstimatedValueCurrency;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.IsRelatedToBuyerDossier = Input.BuyerDossierData.IsRelatedToBuyerDossier;
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.WithProposalsPresentationPhase = Input.BuyerDossierData.WithProposalsPresentationPhase;
            // A missing CommercialAgreement flag is sent as false, so the dossier contract always
            // receives a definite value even when the caller left the flag out.
            createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.CommercialAgreement = Input.BuyerDossierData.CommercialAgreement.HasValue ? Input.BuyerDossierData.CommercialAgreement.Value : false;
            // Agreements are copied only when the flag is explicitly true and the list has at
            // least one item. If the flag is true but the list is null or empty,
            // CommercialAgreements stays null. If the flag is false or null, any supplied
            // agreements are ignored. Count() enumerates the source once before the loop
            // enumerates it again.
            if (Input.BuyerDossierData.CommercialAgreement != null && Input.BuyerDossierData.CommercialAgreement == true && Input.BuyerDossierData.CommercialAgreements != null && Input.BuyerDossierData.CommercialAgreements.Count() > 0)
            {
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.CommercialAgreements = new CommercialAgreementCUDListDataContract();
                // The agreements go into NewEntities of the CUD list contract, which marks every
                // one of them as an entity to create. Description and UniqueIdentifier are the
                // only fields carried across.
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.CommercialAgreements.NewEntities = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<CommercialAgreementCreateDataContract>();
                foreach (var item in Input.BuyerDossierData.CommercialAgreements)
                {
                    var commercialAgreementCreate = new CommercialAgreementCreateDataContract();
                    commercialAgreementCreate.Description = item.Description;
                    commercialAgreementCreate.UniqueIdentifier = item.UniqueIdentifier;
                    createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.CommercialAgreements.NewEntities.Add(commercialAgreementCreate);
                }
            }
            // This and the following enum blocks all use the same pattern. The external value's
            // member name is taken with Enum.GetName and parsed into the service enum of the same
            // name. Numeric values are never compared. A source member whose name is absent from
            // the target enum makes Enum.Parse throw. An undefined source value yields a null
            // name, which also throws. The assignment is skipped when the source is null.
            if (Input.BuyerDossierData.DurationType != null)
            {
                // Example: an external DurationType whose member is named Months becomes the
                // DurationTypeLovDataContract member named Months, whatever integers the two enums
                // assign to it.
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.DurationType = (DurationTypeLovDataContract)Enum.Parse(typeof(DurationTypeLovDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.DurationTypeExternalIntegrationEnum), Input.BuyerDossierData.DurationType));
            }
            if (Input.BuyerDossierData.ProcedurePurpose != null)
            {
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.ProcedurePurpose = (ProcedurePurposeDataContract)Enum.Parse(typeof(ProcedurePurposeDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ProcedurePurposeExternalIntegrationEnum), Input.BuyerDossierData.ProcedurePurpose));
            }
            if (Input.BuyerDossierData.ContractScope != null)
            {
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.ContractScope = (ContractScopeDataContract)Enum.Parse(typeof(ContractScopeDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ContractScopeExternalIntegrationEnum), Input.BuyerDossierData.ContractScope));
            }
            if (Input.BuyerDossierData.Category != null)
            {
                // The main category is stored on the request message as two flat fields, a norm
                // and a code, rather than as a category contract on the dossier.
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossierCategorizationNorm = Input.BuyerDossierData.Category.Norm;
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossierCategoryCode = Input.BuyerDossierData.Category.Code;
            }
            // Additional categories are copied only when IsNullOrEmpty returns false. Each entry
            // pairs a main category with an optional supplementary one.
            if (!Input.BuyerDossierData.AdditionalCategory.IsNullOrEmpty())
            {
                createBuyerDossierAndProcedureFromExternalIntegration.AdditionalCategoryCodes = new Dictionary<AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract, AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract>();
                foreach (var item in Input.BuyerDossierData.AdditionalCategory)
                {
                    AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract mainCategoryDataContract = new AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract();
                    // The supplementary side starts as null and stays null unless the source item
                    // has one. The dictionary value can therefore be null, which Dictionary
                    // permits.
                    AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract suplementaryCategoryDataContract = null;
                    mainCategoryDataContract.CategoryRefDataCode = item.MainCategory.Code;
                    mainCategoryDataContract.CategoryRefDataNorm = item.MainCategory.Norm;
                    if (item.SupplementaryCategory != null)
                    {
                        suplementaryCategoryDataContract = new AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract();
                        suplementaryCategoryDataContract.CategoryRefDataCode = item.SupplementaryCategory.Code;
                        suplementaryCategoryDataContract.CategoryRefDataNorm = item.SupplementaryCategory.Norm;
                    }
                    // A fresh contract instance is created as the key for each item, so Add does
                    // not reject two items with the same code and norm unless the contract type
                    // defines its own equality. item.MainCategory is dereferenced without a check,
                    // so every additional category must carry a main category.
                    createBuyerDossierAndProcedureFromExternalIntegration.AdditionalCategoryCodes.Add(mainCategoryDataContract, suplementaryCategoryDataContract);

                }
            }
            // The dossier-level supplementary category is independent of the pairs above and is
            // set as a separate top-level field of the message.
            if (Input.BuyerDossierData.SupplementaryCategory != null)
            {
                createBuyerDossierAndProcedureFromExternalIntegration.SupplementaryCategory = new AlneDex.CommonBusiness.Services.Contracts.Categories.CategorizationItemDataContract();
                createBuyerDossierAndProcedureFromExternalIntegration.SupplementaryCategory.CategoryRefDataCode = Input.BuyerDossierData.SupplementaryCategory.Code;
                createBuyerDossierAndProcedureFromExternalIntegration.SupplementaryCategory.CategoryRefDataNorm = Input.BuyerDossierData.SupplementaryCategory.Norm;
            }
            // Each language code becomes a DossierLanguageCreateDataContract in NewEntities.
            // Duplicates are passed through unchanged, because no de-duplication is done here.
            if (!Input.BuyerDossierData.Languages.IsNullOrEmpty())
            {
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Languages = new DossierLanguageCUDListDataContract();
                createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Languages.NewEntities = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<DossierLanguageCreateDataContract>();
                foreach (var item in Input.BuyerDossierData.Languages)
                {
                    var dossierLanguageCreateData = new DossierLanguageCreateDataContract();
                    dossierLanguageCreateData.LocalizationCode = item.Code;
                    createBuyerDossierAndProcedureFromExternalIntegration.BuyerDossier.Languages.NewEntities.Add(dossierLanguageCreateData);
                }
            }
            // The contract location is sent only when SameAddressOfOperation is explicitly false
            // and a Location is supplied. If the flag is null or true, Location stays null even
            // when the input has one.
            if (Input.BuyerDossierData.SameAddressOfOperation != null && Input.BuyerDossierData.SameAddressOfOperation == false && Input.BuyerDossierData.Location != null)
            {
                createBuyerDossierAndProcedureFromExternalIntegration.Location = new AlneDex.Services.Community.Contracts.Common.LocationDataContract();
                createBuyerDossierAndProcedureFromExternalIntegration.Location.SelectedLocationCode = Input.BuyerDossierData.Location.LocationCode;
                createBuyerDossierAndProcedureFromExternalIntegration.Location.StreetAddress = Input.BuyerDossierData.Location.StreetAddress;
                createBuyerDossierAndProcedureFromExternalIntegration.Location.ZipCode = Input.BuyerDossierData.Location.ZipCode;
                // The company code comes from the ambient transaction context, not from the input,
                // so every location is stamped with the calling company.
                createBuyerDossierAndProcedureFromExternalIntegration.Location.CompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
            }
            if (Input.BuyerDossierData.SameAddressOfOperation != null)
            {

                // Additional locations need the same conditions as the main location, which means
                // a supplied main Location is required too. Example: flag false, Location null and
                // two additional locations results in none being copied. When the conditions hold,
                // AdditionalContractLocations is created even if the source list is empty.
                if (Input.BuyerDossierData.SameAddressOfOperation.Value == false && Input.BuyerDossierData.AdditionalContractLocations != null && Input.BuyerDossierData.Location != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.AdditionalContractLocations = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Community.Contracts.Common.LocationDataContract>();
                    foreach (var item in Input.BuyerDossierData.AdditionalContractLocations)
                    {
                        var location = new AlneDex.Services.Community.Contracts.Common.LocationDataContract();
                        location.SelectedLocationCode = item.LocationCode;
                        location.StreetAddress = item.StreetAddress;
                        location.ZipCode = item.ZipCode;
                        location.CompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
                        createBuyerDossierAndProcedureFromExternalIntegration.AdditionalContractLocations.Add(location);
                    }
                }
            }
            // Internal comments are attributed to the current user and company from the context.
            // Whatever owner the source might imply is replaced by these values.
            if (!Input.BuyerDossierData.UserInternalComments.IsNullOrEmpty())
            {
                createBuyerDossierAndProcedureFromExternalIntegration.InternalComments = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<InternalCommentsDataContract>();
                foreach (var item in Input.BuyerDossierData.UserInternalComments)
                {
                    var userComment = new InternalCommentsDataContract();
                    userComment.OwnerCode = BusinessTransaction.CurrentContext.GetUserCode();
                    userComment.OwnerCompanyCode = BusinessTransaction.CurrentContext.GetCompanyCode();
                    userComment.UserComment = item.UserComment;
                    // DateTime.UtcNow is read once per comment inside the loop, so comments in the
                    // same call can carry slightly different timestamps.
                    userComment.ExecutionDate = DateTime.UtcNow;
                    createBuyerDossierAndProcedureFromExternalIntegration.InternalComments.Add(userComment);
                }
            }
            // Everything procedure-specific sits inside this block. Lots, dates, questionnaires,
            // invitations, documents, evaluation and the lot price totals are produced only when
            // ProcedureRequestData is present.
            if (Input.ProcedureRequestData != null)
            {
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest = new ProcedureRequestDataContract();
                // The procedure's Reference is taken from the dossier data, not from
                // ProcedureRequestData, so the procedure and the dossier share the same reference.
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.Reference = Input.BuyerDossierData.Reference;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.Name = Input.ProcedureRequestData.Name;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.Description = Input.ProcedureRequestData.Description;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.IsPublic = Input.ProcedureRequestData.IsPublic;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.IsPublicPublicity = Input.ProcedureRequestData.IsPublicPublicity;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.ShowAwardDetailsOnPublicSearch = Input.ProcedureRequestData.ShowAwardDetailsOnPublicSearch;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AllowVisitsToThePlaceOfWork = Input.ProcedureRequestData.AllowVisitsToThePlaceOfWork;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AdditionalInformation = Input.ProcedureRequestData.AdditionalInformation;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.BidMaintenanceTerm = Input.ProcedureRequestData.BidMaintenanceTerm;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.DefineBasePrice = Input.ProcedureRequestData.DefineBasePrice;
                // These base prices are provisional. When any lot below carries a price, the lot
                // sum replaces the matching value here.
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.BasePrice = Input.ProcedureRequestData.BasePrice;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.BasePriceVAT = Input.ProcedureRequestData.BasePriceVAT;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.DefineMinimumPrice = Input.ProcedureRequestData.DefineMinimumPrice;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AllowNegotiation = Input.ProcedureRequestData.AllowNegotiation;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AllowAuction = Input.ProcedureRequestData.AllowAuction;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AllowAuctionInfo = Input.ProcedureRequestData.AllowAuctionInfo;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.ExternalComments = Input.ProcedureRequestData.ExternalComments;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.DefineLots = Input.ProcedureRequestData.DefineLots;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.PriceBoundariesPerLot = Input.ProcedureRequestData.DefinePriceBoundariesPerLot;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.UsePriceListValues = Input.ProcedureRequestData.UsePriceListValues;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.DefineAdvancedSettings = Input.ProcedureRequestData.DefineAdvancedSettings;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.IntermediumDecimalPlaces = Input.ProcedureRequestData.IntermediumDecimalPlaces;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.TotalsDecimalPlaces = Input.ProcedureRequestData.TotalsDecimalPlaces;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.RequireSubmissionOfSamples = Input.ProcedureRequestData.RequireSubmissionOfSamples;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.SampleSubmissionNotes = Input.ProcedureRequestData.SampleSubmissionNotes;
                createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.LimitRepliesToSmallCompanies = Input.ProcedureRequestData.LimitRepliesToSmallCompanies;
                // In this block the enum type passed to Enum.GetName is the same as the target
                // type. The value is turned into its own member name and parsed back into that
                // enum.
                if (Input.ProcedureRequestData.WhenWillSampleSubmissionBeRequired != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.WhenWillSampleSubmissionBeRequired = (Fenlalio.CommonLibrary.Services.Contracts.Common.WhenWillSampleSubmissionBeRequiredEnumDataContract)Enum.Parse(typeof(Fenlalio.CommonLibrary.Services.Contracts.Common.WhenWillSampleSubmissionBeRequiredEnumDataContract), Enum.GetName(typeof(Fenlalio.CommonLibrary.Services.Contracts.Common.WhenWillSampleSubmissionBeRequiredEnumDataContract), Input.ProcedureRequestData.WhenWillSampleSubmissionBeRequired));
                }
                if (Input.ProcedureRequestData.BidMaintenanceTermType != null)
                {
                    // The bid maintenance term type reuses the duration enum mapping used for the
                    // dossier's DurationType, so both sides translate through the same pair of
                    // enums.
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.BidMaintenanceTermType = (DurationTypeLovDataContract)Enum.Parse(typeof(DurationTypeLovDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.DurationTypeExternalIntegrationEnum), Input.ProcedureRequestData.BidMaintenanceTermType));
                }
                if (Input.ProcedureRequestData.PaymentMethod != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.PaymentMethod = (PaymentMethodsDataContract)Enum.Parse(typeof(PaymentMethodsDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.PaymentMethodsExternalIntegrationEnum), Input.ProcedureRequestData.PaymentMethod));
                }
                if (Input.ProcedureRequestData.PaymentTerm != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.PaymentTerm = (PaymentTermsDataContract)Enum.Parse(typeof(PaymentTermsDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.PaymentTermsExternalIntegrationEnum), Input.ProcedureRequestData.PaymentTerm));
                }

                // Financial settings are copied only when supplied. Otherwise
                // ProcedureRequest.FinancialSettings stays null, and no default settings object is
                // created.
                if (Input.ProcedureRequestData.FinancialSettings != null)
                {

                    // Each compliance area (investment, repayment, wages, works, contract,
                    // service, goods, other) is copied as a flag, a percentage and a start and end
                    // date. Civil liability and seriousness each carry check flags alongside their
                    // values. All of these are copied one to one with no checks on ranges or
                    // dates.
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings = new FinancialSettingsDataContract();
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.DefinePaymentPlan = Input.ProcedureRequestData.FinancialSettings.DefinePaymentPlan;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AdvancePayments = Input.ProcedureRequestData.FinancialSettings.AdvancePayments;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AdvancePaymentsPercentage = Input.ProcedureRequestData.FinancialSettings.AdvancePaymentsPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AdvancePayIndependentProperty = Input.ProcedureRequestData.FinancialSettings.AdvancePayIndependentProperty;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AdvancePayBankAccount = Input.ProcedureRequestData.FinancialSettings.AdvancePayBankAccount;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AdvancePayOtherCheck = Input.ProcedureRequestData.FinancialSettings.AdvancePayOtherCheck;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AdvancePayOtherDescription = Input.ProcedureRequestData.FinancialSettings.AdvancePayOtherDescription;

                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.DefinePaymentPlan = Input.ProcedureRequestData.FinancialSettings.DefinePaymentPlan;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.Warranties = Input.ProcedureRequestData.FinancialSettings.Warranties;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.Compliance = Input.ProcedureRequestData.FinancialSettings.Compliance;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceInvestment = Input.ProcedureRequestData.FinancialSettings.ComplianceInvestment;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceInvestPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceInvestPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceInvestStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceInvestStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceInvestEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceInvestEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceRepayment = Input.ProcedureRequestData.FinancialSettings.ComplianceRepayment;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceRepayPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceRepayPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceRepayStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceRepayStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceRepayEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceRepayEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWages = Input.ProcedureRequestData.FinancialSettings.ComplianceWages;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWagesPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceWagesPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWagesStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceWagesStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWagesEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceWagesEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWorksQuality = Input.ProcedureRequestData.FinancialSettings.ComplianceWorksQuality;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWorksPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceWorksPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWorksStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceWorksStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceWorksEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceWorksEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceContract = Input.ProcedureRequestData.FinancialSettings.ComplianceContract;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceContractPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceContractPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceContractStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceContractStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceContractEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceContractEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceServiceQuality = Input.ProcedureRequestData.FinancialSettings.ComplianceServiceQuality;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceServicePercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceServicePercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceServiceStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceServiceStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceServiceEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceServiceEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceGoodsQuality = Input.ProcedureRequestData.FinancialSettings.ComplianceGoodsQuality;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceGoodsPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceGoodsPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceGoodsStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceGoodsStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceGoodsEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceGoodsEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceOther = Input.ProcedureRequestData.FinancialSettings.ComplianceOther;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceOtherPercentage = Input.ProcedureRequestData.FinancialSettings.ComplianceOtherPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceOtherStartDate = Input.ProcedureRequestData.FinancialSettings.ComplianceOtherStartDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceOtherEndDate = Input.ProcedureRequestData.FinancialSettings.ComplianceOtherEndDate;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ComplianceOtherDescription = Input.ProcedureRequestData.FinancialSettings.ComplianceOtherDescription;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiability = Input.ProcedureRequestData.FinancialSettings.CivilLiability;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiabilityValueCheck = Input.ProcedureRequestData.FinancialSettings.CivilLiabilityValueCheck;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiabilityValue = Input.ProcedureRequestData.FinancialSettings.CivilLiabilityValue;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiabilityPercentageCheck = Input.ProcedureRequestData.FinancialSettings.CivilLiabilityPercentageCheck;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiabilityPercentage = Input.ProcedureRequestData.FinancialSettings.CivilLiabilityPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiabilityMinWagesCheck = Input.ProcedureRequestData.FinancialSettings.CivilLiabilityMinWagesCheck;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.CivilLiabilityMinWages = Input.ProcedureRequestData.FinancialSettings.CivilLiabilityMinWages;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.Seriousness = Input.ProcedureRequestData.FinancialSettings.Seriousness;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.SeriousnessPercentageCheck = Input.ProcedureRequestData.FinancialSettings.SeriousnessPercentageCheck;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.SeriousnessPercentage = Input.ProcedureRequestData.FinancialSettings.SeriousnessPercentage;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.SeriousnessMinWagesCheck = Input.ProcedureRequestData.FinancialSettings.SeriousnessMinWagesCheck;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.SeriousnessMinWages = Input.ProcedureRequestData.FinancialSettings.SeriousnessMinWages;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.ProofOfDeposit = Input.ProcedureRequestData.FinancialSettings.ProofOfDeposit;

                    // The amortization plan is built only when it has at least one row. Each row
                    // carries a payment plan value and an amortization value into NewEntities, in
                    // source order.
                    if (Input.ProcedureRequestData.FinancialSettings.AmortizationPlan != null && Input.ProcedureRequestData.FinancialSettings.AmortizationPlan.Count() > 0)
                    {
                        createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AmortizationPlan = new AmortizationPlanCUDListDataContract();
                        createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AmortizationPlan.NewEntities = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<AmortizationPlanCreateDataContract>();
                        foreach (var item in Input.ProcedureRequestData.FinancialSettings.AmortizationPlan)
                        {
                            var amortizationPlanCreateData = new AmortizationPlanCreateDataContract();
                            amortizationPlanCreateData.PaymentPlanValue = item.PaymentPlanValue;
                            amortizationPlanCreateData.AmortizationValue = item.AmortizationValue;
                            createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.FinancialSettings.AmortizationPlan.NewEntities.Add(amortizationPlanCreateData);
                        }
                    }
                }
                // The SIIF contract is created whenever the source is present. ExpenseType and
                // BudgetOrigin are translated only when set, while RegisteredInSIIF is always
                // copied.
                if (Input.ProcedureRequestData.SIIFIntegration != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.SIIFIntegration = new AlneDex.Services.Marketplace.Contracts.ExternalIntegration.SIIFIntegrationDataContract();
                    if (Input.ProcedureRequestData.SIIFIntegration.ExpenseType != null)
                    {
                        // .Value unwraps the nullable source. It cannot throw here because the
                        // null check has already passed. The member name is then mapped into the
                        // service enum as in the blocks above.
                        createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.SIIFIntegration.ExpenseType = (AlneDex.Services.Marketplace.Contracts.ExternalIntegration.ExpenseTypeEnumDataContract)Enum.Parse(typeof(AlneDex.Services.Marketplace.Contracts.ExternalIntegration.ExpenseTypeEnumDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.ExpenseTypeExternalIntegrationEnumEnum), Input.ProcedureRequestData.SIIFIntegration.ExpenseType.Value));
                    }
                    if (Input.ProcedureRequestData.SIIFIntegration.BudgetOrigin != null)
                    {
                        createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.SIIFIntegration.BudgetOrigin = (AlneDex.Services.Marketplace.Contracts.ExternalIntegration.BudgetOriginEnumDataContract)Enum.Parse(typeof(AlneDex.Services.Marketplace.Contracts.ExternalIntegration.BudgetOriginEnumDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.BudgetOriginExternalIntegrationEnumEnum), Input.ProcedureRequestData.SIIFIntegration.BudgetOrigin.Value));
                    }
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.SIIFIntegration.RegisteredInSIIF = Input.ProcedureRequestData.SIIFIntegration.RegisteredInSIIF;
                }
                // RequestDates is created whenever Dates is non-null, so an empty source list
                // yields an empty list rather than null. This differs from the IsNullOrEmpty
                // guards used for other collections.
                if (Input.ProcedureRequestData.Dates != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.RequestDates = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<RequestDateDataContract>();
                    foreach (var item in Input.ProcedureRequestData.Dates)
                    {
                        var requestDate = new RequestDateDataContract();
                        // The date type is parsed directly from the DateUniqueIdentifier string.
                        // The string must match a DateTypeDataContract member name exactly, case
                        // included, or a numeric string. Any other value makes Enum.Parse throw
                        // and aborts the whole mapping.
                        requestDate.Type = (Fenlalio.CommonLibrary.Services.Contracts.Common.DateTypeDataContract)Enum.Parse(typeof(Fenlalio.CommonLibrary.Services.Contracts.Common.DateTypeDataContract), item.DateUniqueIdentifier);
                        requestDate.SelectedDateTime = item.Value;
                        requestDate.OpeningEnvelopeIndex = item.OpeningEnvelopeIndex;
                        createBuyerDossierAndProcedureFromExternalIntegration.RequestDates.Add(requestDate);
                    }

                }
                // The accumulators start at zero. The two flags record whether any lot actually
                // had a net or VAT-inclusive price, so a zero total from unpriced lots can be told
                // apart from a sum that is zero.
                decimal totalBasePrice = 0;
                decimal totalBasePriceVAT = 0;
                bool priceLot = false;
                bool priceLotVAT = false;
                // Each lot keeps its name, description and number. Net and VAT prices are summed
                // separately for the override applied after the loop.
                if (!Input.ProcedureRequestData.Lots.IsNullOrEmpty())
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.Lots = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<LotDataContract>();
                    foreach (var item in Input.ProcedureRequestData.Lots)
                    {
                        var lot = new LotDataContract();
                        lot.Name = item.Name;
                        lot.Description = item.Description;
                        lot.LotNumber = item.LotNumber;
                        // Every lot is sent with content type Article. No source field affects
                        // this value.
                        lot.ContentType = LotContentTypeDataContract.Article;
                        // When either price is present, both fields are assigned, so the missing
                        // one is set to null explicitly. Each total only counts lots where that
                        // particular price is set.
                        if (item.BasePrice != null || item.BasePriceVAT != null)
                        {
                            lot.BasePrice = item.BasePrice;
                            lot.BasePriceVAT = item.BasePriceVAT;
                            if (item.BasePrice != null)
                            {
                                // Example: three lots priced 100, null and 250.5 give
                                // totalBasePrice 350.5 and priceLot true. If all three were null,
                                // priceLot would stay false.
                                totalBasePrice += lot.BasePrice.Value;
                                priceLot = true;
                            }
                            if (item.BasePriceVAT != null)
                            {
                                totalBasePriceVAT += lot.BasePriceVAT.Value;
                                priceLotVAT = true;
                            }
                        }
                        createBuyerDossierAndProcedureFromExternalIntegration.Lots.Add(lot);
                    }
                }
                // The lot total replaces ProcedureRequest.BasePrice only when at least one lot was
                // priced. Continuing the example, 350.5 overrides whatever value was copied from
                // the procedure data. With no priced lots, that copied value is kept.
                if (totalBasePrice >= 0)
                {
                    if (priceLot)
                    {
                        createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.BasePrice = totalBasePrice;
                    }
                }
                // The VAT total follows the same rule on its own. Lots may set VAT without a net
                // price and vice versa, so one override can apply without the other.
                if (totalBasePriceVAT >= 0)
                {
                    if (priceLotVAT)
                    {
                        createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.BasePriceVAT = totalBasePriceVAT;
                    }
                }
                // The three auction timestamps are copied as given, with no check on their order
                // against each other or against the request dates.
                if (Input.ProcedureRequestData.Auction != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AuctionStartDateTime = Input.ProcedureRequestData.Auction.AuctionStartDateTime;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AuctionEndDateTime = Input.ProcedureRequestData.Auction.AuctionEndDateTime;
                    createBuyerDossierAndProcedureFromExternalIntegration.ProcedureRequest.AuctionPublishParticipantsDateTime = Input.ProcedureRequestData.Auction.AuctionPublishParticipantsDateTime;
                }
                // Each source questionnaire yields one questionnaire contract. Its questions are
                // placed in a CUD list as new entities to integrate.
                if (!Input.ProcedureRequestData.Questionnaires.IsNullOrEmpty())
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.Questionnaires = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetQuestionnaireToIntegrateDataContract>();
                    foreach (var item in Input.ProcedureRequestData.Questionnaires)
                    {
                        var questionnaireToIntegrate = new AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetQuestionnaireToIntegrateDataContract();
                        // Questions, and SobreNumber below, are filled only when the questionnaire
                        // has questions. An empty questionnaire is still added, but with no
                        // questions and no SobreNumber.
                        if (!item.Questions.IsNullOrEmpty())
                        {
                            questionnaireToIntegrate.Questions = new AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetQuestionToIntegrateCUDListDataContract();
                            questionnaireToIntegrate.Questions.NewEntities = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetQuestionToIntegrateCreateDataContract>();
                            foreach (var elm in item.Questions)
                            {
                                var questionToIntegrate = new AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetQuestionToIntegrateCreateDataContract();
                                // The question type is mapped by member name from the integration
                                // enum to BusinessItemPimTypeDataContract. The source is not
                                // null-checked, so an undefined value causes Enum.Parse to throw.
                                questionToIntegrate.QuestionType = (AlneDex.Services.Marketplace.Contracts.TenderingSupport.BusinessItemPimTypeDataContract)Enum.Parse(typeof(AlneDex.Services.Marketplace.Contracts.TenderingSupport.BusinessItemPimTypeDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.QuestionTypeExternalIntegrationEnum), elm.QuestionType));
                                // The screen configuration is sent as a member-name string rather
                                // than an enum. A null source stays null, and an undefined value
                                // also ends up null, because Enum.GetName returns null for it.
                                questionToIntegrate.PriceListScreenConfiguration = elm.PriceListScreenConfiguration != null ? Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.PriceListScreenConfigurationTypesEnum), elm.PriceListScreenConfiguration) : null;
                                questionToIntegrate.QuestionContent = elm.QuestionContent;
                                questionToIntegrate.IsMandatoryQuestion = elm.IsMandatoryQuestion;
                                questionToIntegrate.AllLinesAreMandatory = elm.AllLinesAreMandatory;
                                questionToIntegrate.CountsToProposalTotalValue = elm.CountsToProposalTotalValue;
                                questionToIntegrate.RequiresEvidence = elm.RequiresEvidence;
                                questionToIntegrate.SingleLineAnswer = elm.SingleLineAnswer;
                                questionToIntegrate.LotNumber = elm.LotNumber;
                                questionToIntegrate.AnswerMaxLength = elm.AnswerMaxLength;
                                questionToIntegrate.HelpText = elm.HelpText;
                                questionToIntegrate.DefineSpecificCategory = elm.DefineSpecificCategory;
                                questionToIntegrate.AddExtraSpecification = elm.AddExtraSpecification;
                                if (!elm.Lines.IsNullOrEmpty())
                                {

                                    questionToIntegrate.Lines = new AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCUDListDataContract();
                                    // The answer lines are built by AddLines from elm.Lines and
                                    // become the question's new entities. Questions without lines
                                    // leave Lines null.
                                    questionToIntegrate.Lines.NewEntities = AddLines(elm.Lines);
                                }
                                questionnaireToIntegrate.Questions.NewEntities.Add(questionToIntegrate);
                            }
                            // SobreNumber is assigned after all questions are added and only
                            // inside the non-empty branch.
                            questionnaireToIntegrate.SobreNumber = item.SobreNumber;
                        }

                        // The questionnaire is added whether or not it received questions, so the
                        // output keeps one entry per source questionnaire, in order.
                        createBuyerDossierAndProcedureFromExternalIntegration.Questionnaires.Add(questionnaireToIntegrate);
                    }
                }
                // The suggest-by-category flag is copied whenever an invitation configuration
                // exists, even when both of its lists are empty.
                if (Input.ProcedureRequestData.InvitationConfiguration != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.InvitationSuggestCompaniesByCategory = Input.ProcedureRequestData.InvitationConfiguration.SuggestCompaniesByCategory;
                    if (!Input.ProcedureRequestData.InvitationConfiguration.Invitation.IsNullOrEmpty())
                    {
                        // Invitations are keyed by the invited party's VAT number, with the
                        // country as the value. A null VAT number would throw inside ContainsKey.
                        createBuyerDossierAndProcedureFromExternalIntegration.Invitation = new Dictionary<string, string>();
                        foreach (var item in Input.ProcedureRequestData.InvitationConfiguration.Invitation)
                        {
                            // Duplicates are dropped, and the first occurrence wins. Example: two
                            // entries with VAT X, countries A and then B, keep only X with A.
                            // Without this check, Dictionary.Add would throw on the second entry.
                            if (!createBuyerDossierAndProcedureFromExternalIntegration.Invitation.ContainsKey(item.InvitedPartyVAT))
                            {
                                createBuyerDossierAndProcedureFromExternalIntegration.Invitation.Add(item.InvitedPartyVAT, item.InvitedPartyCountry);
                            }
                        }
                    }
                    if (!Input.ProcedureRequestData.InvitationConfiguration.InvitationCategories.IsNullOrEmpty())
                    {
                        // Invitation categories are keyed by code, with the norm as the value. A
                        // later entry with the same code but a different norm is discarded.
                        createBuyerDossierAndProcedureFromExternalIntegration.InvitationCategoryCodes = new Dictionary<string, string>();
                        foreach (var item in Input.ProcedureRequestData.InvitationConfiguration.InvitationCategories)
                        {
                            // As with invitations, only the first occurrence of each code is kept,
                            // and Add would throw on a repeated key.
                            if (!createBuyerDossierAndProcedureFromExternalIntegration.InvitationCategoryCodes.ContainsKey(item.Code))
                            {
                                createBuyerDossierAndProcedureFromExternalIntegration.InvitationCategoryCodes.Add(item.Code, item.Norm);
                            }
                        }
                    }
                }
                // Each requested attestation document becomes a RequestAttestationDataContract
                // identified by its Code. Only the code, the award-delivery flag and the periods
                // come from the input.
                if (Input.ProcedureRequestData.RequestAttestationDocs != null)
                {
                    foreach (var item in Input.ProcedureRequestData.RequestAttestationDocs)
                    {
                        var attestation = new AlneDex.Services.Marketplace.Contracts.Tendering.RequestAttestationDataContract();
                        attestation.Code = item.Code;
                        attestation.DeliveredOnAward = item.DeliveredOnAward;
                        // These three flags are fixed for every document from this path:
                        // external-source delivery off, selectable on and paper submission off.
                        attestation.DeliveryByExternalSource = false;
                        attestation.Selectable = true;
                        attestation.SubmissionAlsoInPaper = false;
                        if (item.Dates != null)
                        {
                            // One period is created per source date, keeping only its Year. When
                            // no dates are given, Periods stays null rather than empty.
                            if (item.Dates.Count() > 0)
                            {
                                attestation.Periods = new AlneDex.Services.Marketplace.Contracts.Tendering.RequestAttestationPeriodCUDListDataContract();
                                attestation.Periods.NewEntities = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<RequestAttestationPeriodCreateDataContract>();
                                foreach (var date in item.Dates)
                                {
                                    var period = new RequestAttestationPeriodCreateDataContract();
                                    period.Year = date.Year;
                                    attestation.Periods.NewEntities.Add(period);
                                }
                            }
                        }
                        // The list is created lazily on the first document. A non-null but empty
                        // RequestAttestationDocs leaves AttestationDocuments null.
                        if (createBuyerDossierAndProcedureFromExternalIntegration.AttestationDocuments == null)
                        {
                            createBuyerDossierAndProcedureFromExternalIntegration.AttestationDocuments = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<RequestAttestationDataContract>();
                        }
                        createBuyerDossierAndProcedureFromExternalIntegration.AttestationDocuments.Add(attestation);

                    }
                }

                // Other documents are processed only when the flag is set and true. A false or
                // null flag ignores OtherDocumentsList completely.
                if (Input.ProcedureRequestData.OtherDocumentsRequired != null)
                {
                    if (Input.ProcedureRequestData.OtherDocumentsRequired.Value)
                    {
                        // When the flag is true, OtherDocumentsList is enumerated without a null
                        // check, so it must be supplied alongside the flag.
                        foreach (var item in Input.ProcedureRequestData.OtherDocumentsList)
                        {
                            var documents = new AlneDex.Services.Marketplace.Contracts.Tendering.RequestAttestationDataContract();
                            documents.Name = item.Name;
                            documents.DeliveredOnAward = item.DeliveredOnAward;
                            // Other documents have no code and are told apart by Name. They share
                            // the attestation flags fixed above and go into a separate list, so
                            // they never mix with the coded attestations.
                            documents.Code = null;
                            documents.DeliveryByExternalSource = false;
                            documents.Selectable = true;
                            documents.SubmissionAlsoInPaper = false;

                            if (createBuyerDossierAndProcedureFromExternalIntegration.OtherDocumentsList == null)
                            {
                                createBuyerDossierAndProcedureFromExternalIntegration.OtherDocumentsList = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<RequestAttestationDataContract>();
                            }
                            createBuyerDossierAndProcedureFromExternalIntegration.OtherDocumentsList.Add(documents);

                        }
                    }
                }
                // The contract document's price comes from the source Value, and PaymentInfo is
                // passed through unchanged.
                if (Input.ProcedureRequestData.ContractDocument != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.ContractDocument = new ContractDocListDataContract();
                    createBuyerDossierAndProcedureFromExternalIntegration.ContractDocument.PaymentInfo = Input.ProcedureRequestData.ContractDocument.PaymentInfo;
                    createBuyerDossierAndProcedureFromExternalIntegration.ContractDocument.Price = Input.ProcedureRequestData.ContractDocument.Value;
                    // A missing ChargeBidders value means the document is not paid.
                    // GetValueOrDefault(false) makes that default explicit.
                    createBuyerDossierAndProcedureFromExternalIntegration.ContractDocument.IsPaid = Input.ProcedureRequestData.ContractDocument.ChargeBidders.GetValueOrDefault(false);
                }
                // Evaluation is sent as a list that always holds exactly one config when
                // evaluation data is present.
                if (Input.ProcedureRequestData.Evaluation != null)
                {
                    createBuyerDossierAndProcedureFromExternalIntegration.Evaluation = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<EvaluationConfigDataContract>();
                    // Only DefineEvaluation is set for every config. Definition type, method and
                    // publication are filled only when evaluation is defined.
                    var itemEvaluationConfig = new AlneDex.Services.Marketplace.Contracts.Tendering.EvaluationConfigDataContract();
                    itemEvaluationConfig.DefineEvaluation = Input.ProcedureRequestData.Evaluation.DefineEvaluation;
                    // DefineEvaluation.Value throws if the flag is null, so the flag must be
                    // supplied whenever Evaluation is present. When it is false, the config
                    // carries only that flag.
                    if (itemEvaluationConfig.DefineEvaluation.Value)
                    {
                        if (Input.ProcedureRequestData.Evaluation.DefinitionType != null)
                        {
                            itemEvaluationConfig.DefinitionType = (EvaluationConfigDefinitionTypeDataContract)Enum.Parse(typeof(EvaluationConfigDefinitionTypeDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.EvaluationConfigDefinitionTypeEnum), Input.ProcedureRequestData.Evaluation.DefinitionType));
                        }
                        if (Input.ProcedureRequestData.Evaluation.EvaluationMethod != null)
                        {
                            itemEvaluationConfig.EvaluationMethod = (EvaluationConfigMethodDataContract)Enum.Parse(typeof(EvaluationConfigMethodDataContract), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.EvaluationConfigMethodEnum), Input.ProcedureRequestData.Evaluation.EvaluationMethod));
                        }
                        itemEvaluationConfig.PublishEvaluationSystemToBidders = Input.ProcedureRequestData.Evaluation.PublishEvaluationSystemToBidders;

                    }
                    // The single config is added after any optional fields are filled, so the list
                    // entry is complete when it is added.
                    createBuyerDossierAndProcedureFromExternalIntegration.Evaluation.Add(itemEvaluationConfig);

                }
            }



            // The result holds only the sections whose source data was present. Absent sections
            // stay null rather than empty, so consumers must check each collection for null.
            return createBuyerDossierAndProcedureFromExternalIntegration;


        }


    }
}
