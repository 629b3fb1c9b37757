// Stand-in for the marketplace platform's data contracts and messages (AlneDex.Services.*,
// AlneDex.BLTemplate.*, AlneDex.CommonBusiness.*): it holds only what the Connect module calls.
using System;
using System.Collections.Generic;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Common;
using Fenlalio.CommonLibrary.Services.Contracts.Documents;
using Fenlalio.CommonLibrary.Services.Contracts.Messages;
using AlneDex.CommonBusiness.Services.Contracts.Categories;
using AlneDex.Services.Community.Contracts.Common;
using AlneDex.Services.Marketplace.Contracts.Common;
using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
using AlneDex.Services.Marketplace.Contracts.References;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using AlneDex.Services.Marketplace.Contracts.TenderingSupport;

namespace AlneDex.CommonBusiness.Services.Contracts.Categories
{
    public class CategorizationItemDataContract
    {
        public string CategoryRefDataCode { get; set; }
        public string CategoryRefDataNorm { get; set; }
    }
}

namespace AlneDex.Services.Community.Contracts.Common
{
    public class LocationDataContract
    {
        public string SelectedLocationCode { get; set; }
        public string StreetAddress { get; set; }
        public string ZipCode { get; set; }
        public string CompanyCode { get; set; }
    }
}

namespace AlneDex.Services.Community.Contracts.Companies
{
    public class CompanyCodeDataContract
    {
        public string Code { get; set; }
    }

    public class GetCompanyCodeByPCICodeRequestMessage
    {
        public GetCompanyCodeByPCICodeRequestMessage(IRequestCaller caller) { }
        public string CompanyPCICode { get; set; }
    }

    public class GetCompanyCodeByPCICodeResponseMessage : QueryResponseMessage<CompanyCodeDataContract>
    {
    }
}

namespace AlneDex.Services.Community.Contracts.Users
{
    public class UserDataContract
    {
        public bool HasAccessToAllProcedures { get; set; }
    }

    public class GetUserByUserCodeRequestMessage
    {
        public GetUserByUserCodeRequestMessage(IRequestCaller caller) { }
        public string UserCode { get; set; }
    }

    public class GetUserByUserCodeResponseMessage : QueryResponseMessage<UserDataContract>
    {
    }
}

namespace AlneDex.Services.Marketplace.Contracts.ProcedureProfile
{
    public class ProcedureProfileInstanceDataContract
    {
        public string CompanyCode { get; set; }
    }

    public class GetProcedureProfileInstanceByDossierUniqueIdentifierRequestMessage
    {
        public GetProcedureProfileInstanceByDossierUniqueIdentifierRequestMessage(IRequestCaller caller) { }
        public string DossierUniqueIdentifier { get; set; }
    }

    public class GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage : QueryResponseMessage<ProcedureProfileInstanceDataContract>
    {
    }
}

namespace AlneDex.Services.Marketplace.Contracts.Common
{
    public enum DurationTypeLovDataContract { Days, Months, Years }
    public enum PaymentMethodsDataContract { Transfer, Check }
    public enum PaymentTermsDataContract { Days30, Days60 }
}

namespace AlneDex.Services.Marketplace.Contracts.References
{
    public class CompanyRefDataContract
    {
        public string CommercialName { get; set; }
        public string LegalName { get; set; }
        public string VAT { get; set; }
        public string PCICode { get; set; }
    }
}

namespace AlneDex.Services.Marketplace.Contracts.ExternalIntegration
{
    public enum ExternalIntegrationErrorCodesDataContract { InvalidData, DataOrDocumentNotAvailable, ServiceError }
    public enum ExpenseTypeEnumDataContract { Operating, Investment }
    public enum BudgetOriginEnumDataContract { National, Own }

    public class ExternalIntegrationResponseMessage
    {
        public bool Success { get; set; }
        public string StackTrace { get; set; }
        public ExternalIntegrationErrorCodesDataContract? ErrorCode { get; set; }
        public CustomListDataContract<string> ErrorMessages { get; set; }
        public CustomListDataContract<string> ErrorMessagesAdditional { get; set; }
    }

    public class SIIFIntegrationDataContract
    {
        public long Id { get; set; }
        public ExpenseTypeEnumDataContract? ExpenseType { get; set; }
        public BudgetOriginEnumDataContract? BudgetOrigin { get; set; }
        public bool? RegisteredInSIIF { get; set; }
        public CUDListDataContract<SIIFIntegrationItemUpdateDataContract> Items { get; set; }
    }

    public class SIIFIntegrationItemUpdateDataContract
    {
        public string Code { get; set; }
        public ItemTypeEnumDataContract? ItemType { get; set; }
        public decimal? Balance { get; set; }
        public decimal? UsedValue { get; set; }
        public string PCICode { get; set; }
        public ItemIntegrationStateEnumDataContract IntegrationState { get; set; }
    }
}

namespace AlneDex.Services.Marketplace.Contracts.TenderingSupport
{
    public enum BusinessItemPimTypeDataContract { Text, PriceList, YesNo }
    public enum LineTypesDataContract { Item, Group }
    public enum OfferTypesDataContract { Standard, Variant }

    public class DataSheetQuestionnaireToIntegrateDataContract
    {
        public int? SobreNumber { get; set; }
        public DataSheetQuestionToIntegrateCUDListDataContract Questions { get; set; }
    }

    public class DataSheetQuestionnaireToIntegrateUpdateDataContract : DataSheetQuestionnaireToIntegrateDataContract
    {
        public string SobreDescription { get; set; }
    }

    public class DataSheetQuestionToIntegrateCUDListDataContract : CUDListDataContract<DataSheetQuestionToIntegrateUpdateDataContract, DataSheetQuestionToIntegrateCreateDataContract>
    {
    }

    public class DataSheetQuestionToIntegrateCreateDataContract
    {
        public BusinessItemPimTypeDataContract QuestionType { get; set; }
        public string PriceListScreenConfiguration { get; set; }
        public string QuestionContent { get; set; }
        public bool? IsMandatoryQuestion { get; set; }
        public bool? AllLinesAreMandatory { get; set; }
        public bool? CountsToProposalTotalValue { get; set; }
        public bool? RequiresEvidence { get; set; }
        public bool? SingleLineAnswer { get; set; }
        public int? LotNumber { get; set; }
        public int? AnswerMaxLength { get; set; }
        public string HelpText { get; set; }
        public bool? DefineSpecificCategory { get; set; }
        public bool? AddExtraSpecification { get; set; }
        public DataSheetLineToIntegrateCUDListDataContract Lines { get; set; }
    }

    public class DataSheetQuestionToIntegrateUpdateDataContract : DataSheetQuestionToIntegrateCreateDataContract
    {
        public string Answer { get; set; }
    }

    public class DataSheetLineToIntegrateCUDListDataContract : CUDListDataContract<DataSheetLineToIntegrateUpdateDataContract, DataSheetLineToIntegrateCreateDataContract>
    {
    }

    public class DataSheetLineToIntegrateCreateDataContract
    {
        public LineTypesDataContract LineType { get; set; }
        public string Reference { get; set; }
        public string RequestInternalReference { get; set; }
        public string Unit { get; set; }
        public int? LeadTime { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? CeilingPrice { get; set; }
        public decimal? MinimumBid { get; set; }
        public decimal? MinimumBidPerc { get; set; }
        public decimal? CostPrice { get; set; }
        public decimal? SalesPrice { get; set; }
        public string ReplyInternalReference { get; set; }
        public decimal? LineDiscountPercentage { get; set; }
        public decimal? ReplyPrice { get; set; }
        public decimal? ReplyPriceTotal { get; set; }
        public decimal? VAT { get; set; }
        public decimal? TotalPriceVAT { get; set; }
        public string Description { get; set; }
        public decimal? CeilingPriceTotal { get; set; }
        public decimal? CostPriceTotal { get; set; }
        public decimal? SalesPriceTotal { get; set; }
        public decimal? TotalLowestPrice { get; set; }
        public string CategoryCode { get; set; }
        public DataSheetLineToIntegrateCUDListDataContract Lines { get; set; }
    }

    public class DataSheetLineToIntegrateUpdateDataContract : DataSheetLineToIntegrateCreateDataContract
    {
    }

    public class ConnectProcedureRequestOfferDataDataContract
    {
        public CUDListDataContract<ConnectOfferExternalIntegrationUpdateDataContract> Offers { get; set; }
        public CUDListDataContract<ConnectNegotiationOfferUpdateDataContract> NegotiationOffers { get; set; }
    }

    public class ConnectNegotiationOfferUpdateDataContract
    {
        public int? RoundNumber { get; set; }
        public CUDListDataContract<ConnectOfferExternalIntegrationUpdateDataContract> Offers { get; set; }
    }

    public class ConnectOfferExternalIntegrationUpdateDataContract
    {
        public string UniqueIdentifier { get; set; }
        public string Reference { get; set; }
        public DateTime? SubmitDate { get; set; }
        public bool? IsOpen { get; set; }
        public string LegalName { get; set; }
        public string CommercialName { get; set; }
        public decimal? TotalValueVAT { get; set; }
        public string VAT { get; set; }
        public string Address { get; set; }
        public OfferTypesDataContract? OfferType { get; set; }
        public bool? CounterProposal { get; set; }
        public bool? ExternalProposal { get; set; }
        public bool? ReplyAsCompaniesGroup { get; set; }
        public CUDListDataContract<ConnectCompanyGroupDataUpdateDataContract> CompanyGroupForReply { get; set; }
    }

    public class ConnectOfferExternalIntegrationDataContract : ConnectOfferExternalIntegrationUpdateDataContract
    {
        public string PhaseLabel { get; set; }
        public CUDListDataContract<DataSheetQuestionnaireToIntegrateUpdateDataContract> Questionnaires { get; set; }
        public CUDListDataContract<ConnectOfferEnvelopeExternalIntegrationUpdateDataContract> Envelopes { get; set; }
    }

    public class ConnectOfferEnvelopeExternalIntegrationUpdateDataContract
    {
        public long EnvelopeId { get; set; }
        public string EnvelopeName { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> Attachments { get; set; }
    }

    public class ConnectCompanyGroupDataUpdateDataContract
    {
        public string CompanyIdentifier { get; set; }
        public string CompanyLocation { get; set; }
        public string CompanyName { get; set; }
        public bool? IsLeader { get; set; }
        public decimal? Percentage { get; set; }
        public string CompanyCode { get; set; }
    }
}

namespace AlneDex.Services.Marketplace.Contracts.Tendering
{
    public enum BuyerDossierStateDataContract { Draft, Active, Closed }
    public enum ProcedureRequestStateDataContract { Draft, Published, Closed }
    public enum AwardStateDataContract { Draft, Approved, Closed }
    public enum ProcurementContractStateDataContract { Draft, Signed, Closed }
    public enum AwardTypeDataContract { Total, Partial }
    public enum AwardItemResultDataContract { Awarded, NotAwarded }
    public enum ProcurementContractTypeDataContract { Goods, Services, Works }
    public enum AssociationPurposeTypeDataContract { Addition, Extension }
    public enum BankAccountTypeDataContract { Savings, Checking }
    public enum OpeningPhaseStateDataContract { Scheduled, Opened, Closed }
    public enum InboxEnvelopeAcceptanceStateDataContract { Pending, Accepted, Rejected }
    public enum InboxEnvelopeOpeningStateDataContract { Closed, Opened }
    public enum AssessmentStateDataContract { Pending, Compliant, NonCompliant }
    public enum LotAssessmentStateEnumDataContract { Pending, Compliant, NonCompliant }
    public enum NonComplianceTypeDataContract { Technical, Administrative }
    public enum ProcedurePurposeDataContract { Purchase, Sale }
    public enum ContractScopeDataContract { National, International }
    public enum LotContentTypeDataContract { Article }
    public enum EvaluationConfigDefinitionTypeDataContract { Global, PerLot }
    public enum EvaluationConfigMethodDataContract { LowestPrice, MostAdvantageous }

    public class DocumentSimpleExternalIntegrationConnectUpdateDataContract
    {
        public string UniqueIdentifier { get; set; }
        public string Name { get; set; }
    }

    public class GetMessagesConnectRequestMessage
    {
        public GetMessagesConnectRequestMessage(IRequestCaller caller) { }
        public string ProcedureReference { get; set; }
        public MessageTypeDataContract MessageType { get; set; }
        public int PageFrom { get; set; }
        public int PageTo { get; set; }
    }

    public class GetMessagesConnectResponseMessage
    {
        public CustomListDataContract<GetMessageConnectDataContract> GetMessagesConnect { get; set; }
    }

    public class GetMessageConnectDataContract
    {
        public string ProcedureReference { get; set; }
        public string FromCompany { get; set; }
        public string FromUser { get; set; }
        public DateTime? MessageDate { get; set; }
        public string MessageReference { get; set; }
        public MessageStateDataContract MessageState { get; set; }
        public MessageTypeDataContract MessageType { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public CUDListDataContract<MessageRecipientConnectUpdateDataContract> ToRecipients { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> Attachments { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> Signatures { get; set; }
    }

    public class MessageRecipientConnectUpdateDataContract
    {
        public string Recipient { get; set; }
    }

    public class GetAwardsConnectRequestMessage
    {
        public GetAwardsConnectRequestMessage(IRequestCaller caller) { }
        public string AwardUniqueIdentifier { get; set; }
        public string BuyerDossierPPI { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
    }

    public class GetAwardsConnectResponseMessage : ExternalIntegrationResponseMessage
    {
        public CustomListDataContract<GetAwardConnectDataContract> GetAwardsConnect { get; set; }
    }

    public class GetAwardConnectDataContract
    {
        public string AwardUniqueIdentifier { get; set; }
        public AwardStateDataContract? AwardState { get; set; }
        public AwardTypeDataContract? AwardType { get; set; }
        public bool? CreatedFromComparativeMap { get; set; }
        public string ProcedureRequestState { get; set; }
        public string DossierReference { get; set; }
        public string DossierTitle { get; set; }
        public string OperationName { get; set; }
        public string LegalFramework { get; set; }
        public string EProcurementProfile { get; set; }
        public string MainCategoryCode { get; set; }
        public string TypeOfContract { get; set; }
        public string MainSite { get; set; }
        public decimal? BasePrice { get; set; }
        public string ManagingEntity { get; set; }
        public string ManagingEntityAddress { get; set; }
        public string ManagingEntityEmail { get; set; }
        public string ManagingEntityPhone { get; set; }
        public string AwardComments { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ApprovalDate { get; set; }
        public decimal? AwardValue { get; set; }
        public bool? IsDirectAward { get; set; }
        public CUDListDataContract<GetAwardConnectJuryObjectUpdateDataContract> GetAwardConnectJuryObjects { get; set; }
        public CUDListDataContract<GetAwardConnectLotObjectUpdateDataContract> GetAwardConnectLotObjects { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> Attachments { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> PreliminaryReports { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> FinalReports { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> InternalReports { get; set; }
    }

    public class GetAwardConnectJuryObjectUpdateDataContract
    {
        public string Role { get; set; }
        public string Name { get; set; }
        public DateTime? OpeningTimestamp { get; set; }
    }

    public class GetAwardConnectLotObjectUpdateDataContract
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? Number { get; set; }
        public decimal? BasePrice { get; set; }
        public CUDListDataContract<GetAwardConnectLotLineObjectUpdateDataContract> GetAwardConnectLotLineObjects { get; set; }
    }

    public class GetAwardConnectLotLineObjectUpdateDataContract
    {
        public int? Rank { get; set; }
        public int? ArrivalOrder { get; set; }
        public string ReplyReference { get; set; }
        public string ReplyOperator { get; set; }
        public decimal? Score { get; set; }
        public decimal? Value { get; set; }
        public AwardItemResultDataContract? AwardItemResult { get; set; }
    }

    public class PPIDataContract
    {
        public string PPI { get; set; }
    }

    public class GetPPIByBuyerDossierReferenceRequestMessage
    {
        public GetPPIByBuyerDossierReferenceRequestMessage(IRequestCaller caller) { }
        public string Reference { get; set; }
        public string LoggedCompanyCode { get; set; }
    }

    public class GetPPIByBuyerDossierReferenceResponseMessage : QueryResponseMessage<PPIDataContract>
    {
    }

    public class GetPPIByLastUpdateDateRequestMessage
    {
        public GetPPIByLastUpdateDateRequestMessage(IRequestCaller caller) { }
        public string LoggedCompanyCode { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public long? StartIdx { get; set; }
        public long? EndIdx { get; set; }
    }

    public class GetPPIByLastUpdateDateBuyerDossierRequestMessage : GetPPIByLastUpdateDateRequestMessage
    {
        public GetPPIByLastUpdateDateBuyerDossierRequestMessage(IRequestCaller caller) : base(caller) { }
        public BuyerDossierStateDataContract? State { get; set; }
    }

    public class GetPPIByLastUpdateDateProcedureRequestRequestMessage : GetPPIByLastUpdateDateRequestMessage
    {
        public GetPPIByLastUpdateDateProcedureRequestRequestMessage(IRequestCaller caller) : base(caller) { }
        public ProcedureRequestStateDataContract? State { get; set; }
    }

    public class GetPPIByLastUpdateDateAwardRequestMessage : GetPPIByLastUpdateDateRequestMessage
    {
        public GetPPIByLastUpdateDateAwardRequestMessage(IRequestCaller caller) : base(caller) { }
        public AwardStateDataContract? State { get; set; }
    }

    public class GetPPIByLastUpdateDateProcurementContractRequestMessage : GetPPIByLastUpdateDateRequestMessage
    {
        public GetPPIByLastUpdateDateProcurementContractRequestMessage(IRequestCaller caller) : base(caller) { }
    }

    public class GetPPIByLastUpdateDateResponseMessage : QueryResponseMessage<CustomListDataContract<PPIDataContract>>
    {
    }

    public class GetProcedureStatesByPPIRequestMessage
    {
        public GetProcedureStatesByPPIRequestMessage(IRequestCaller caller) { }
        public StringListDataRecord PPIs { get; set; }
    }

    public class GetProcedureStatesByPPIResponseMessage : QueryResponseMessage<CustomListDataContract<ProcedureStateDataContract>>
    {
    }

    public class ProcedureStateDataContract
    {
        public string PPI { get; set; }
        public string UniqueIdentifier { get; set; }
        public string ParentUniqueIdentifier { get; set; }
        public int ObjectType { get; set; }
        public int BaseState { get; set; }
    }

    public class GetProcurementContractConnectDataContract
    {
        public long Id { get; set; }
        public string UniqueIdentifier { get; set; }
        public bool? AssociatedToOtherContract { get; set; }
        public int? Duration { get; set; }
        public DurationTypeLovDataContract? DurationType { get; set; }
        public AssociationPurposeTypeDataContract? AssociationPurpose { get; set; }
        public CUDListDataContract<AssociatedContractConnectUpdateDataContract> AssociatedContracts { get; set; }
        public bool? Liquidation { get; set; }
        public DateTime? LiquidationStartDate { get; set; }
        public DateTime? LiquidationEndDate { get; set; }
        public bool? EnvironmentObligation { get; set; }
        public DateTime? EnvironmentObligationStartDate { get; set; }
        public DateTime? EnvironmentObligationEndDate { get; set; }
        public bool? PostConsumptionObligation { get; set; }
        public DateTime? PostConsumptionObligationStartDate { get; set; }
        public DateTime? PostConsumptionObligationEndDate { get; set; }
        public bool? Reversion { get; set; }
        public DateTime? ReversionStartDate { get; set; }
        public DateTime? ReversionEndDate { get; set; }
        public int? ContractVersion { get; set; }
        public string ContractState { get; set; }
        public DateTime? ContractStateDate { get; set; }
        public string ContractDescription { get; set; }
        public string BuyerDossierTypeOfContract { get; set; }
        public DateTime? CreationDate { get; set; }
        public string ContractReference { get; set; }
        public ProcurementContractTypeDataContract? TypeOfContract { get; set; }
        public DateTime? ContractStart { get; set; }
        public DateTime? ContractEnd { get; set; }
        public string EProcurementProfile { get; set; }
        public string LegalFramework { get; set; }
        public string Operation { get; set; }
        public string OperationReference { get; set; }
        public string BuyerDossierReference { get; set; }
        public string ProposalReference { get; set; }
        public bool? ReplyAsCompaniesGroup { get; set; }
        public DateTime? SentToSupplierDate { get; set; }
        public CUDListDataContract<ConnectCompanyGroupDataUpdateDataContract> CompanyGroupForReply { get; set; }
        public string DeliveryOptions { get; set; }
        public DateTime? DeliveryStart { get; set; }
        public DateTime? DeliveryEnd { get; set; }
        public bool? RenewableContract { get; set; }
        public DateTime? RenewalDate { get; set; }
        public bool? BreakableContract { get; set; }
        public string MainSiteConditions { get; set; }
        public bool? WarrantiesManagedBySupplier { get; set; }
        public bool? InvoicesRegisteredBySupplier { get; set; }
        public bool? RegistrationAuthorizationNeeded { get; set; }
        public string PaymentMethod { get; set; }
        public int? InvoicePaymentDeadline { get; set; }
        public decimal? ContractValue { get; set; }
        public decimal? ContractValueVAT { get; set; }
        public decimal? InitialContractValue { get; set; }
        public string ContractingCompanyCommercialName { get; set; }
        public string ContractingCompanyLegalName { get; set; }
        public string ContractingCompanyVAT { get; set; }
        public string SupplierCompanyCommercialName { get; set; }
        public string SupplierCompanyLegalName { get; set; }
        public string SupplierCompanyVAT { get; set; }
        public LocationObjectConnectUpdateDataContract LocationObjectConnect { get; set; }
        public DataSheetQuestionnaireToIntegrateUpdateDataContract Questionnaire { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> ExecutionDocuments { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> ContractDocuments { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> MinuteDocuments { get; set; }
        public bool? DefineDeadlineForContractMinuteAceptance { get; set; }
        public DateTime? DueDateForContractMinuteAcceptance { get; set; }
        public bool? IsDirectAward { get; set; }
        public ProcurementContractStateDataContract? BaseState { get; set; }
        public CUDListDataContract<ContractSupplierBankInformationConnectUpdateDataContract> ContractSupplierBankInformation { get; set; }
        public FinancialSettingsConnectDataContract FinancialSettings { get; set; }
        public string ContractCommentsGroupOfCompanies { get; set; }
        public string ContractCommentsAddedBy { get; set; }
        public DateTime? ContractCommentsAddedOn { get; set; }
        public string ContractCommentsInternalComments { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> ContractAttachments { get; set; }
        public CUDListDataContract<ContractExecutionDocumentConnectUpdateDataContract> ContractExecutionDocuments { get; set; }
        public LocationObjectConnectCUDListDataContract AdditionalContractLocations { get; set; }
        public ExpenseTypeEnumDataContract? ExpenseType { get; set; }
        public BudgetOriginEnumDataContract? BudgetOrigin { get; set; }
        public bool? CompanyRegisterInSIIF { get; set; }
        public CUDListDataContract<AttestationDocumentConnectUpdateDataContract> AttestationDocuments { get; set; }
    }

    public class AssociatedContractConnectUpdateDataContract
    {
        public string Reference { get; set; }
    }

    public class ContractSupplierBankInformationConnectUpdateDataContract
    {
        public string CompanyName { get; set; }
        public string BankName { get; set; }
        public BankAccountTypeDataContract? AccountType { get; set; }
        public string AccountNumber { get; set; }
    }

    public class FinancialSettingsConnectDataContract
    {
        public AmortizationPlanCUDListDataContract AmortizationPlan { get; set; }
        public DocumentSimpleExternalIntegrationConnectUpdateDataContract FiduciaryEntityAttachment { get; set; }
        public bool? DefinePaymentPlan { get; set; }
        public bool? DefineAdvancedPayments { get; set; }
        public decimal? AdvancedPaymentPercentage { get; set; }
        public decimal? ValueOfAdvancedPayment { get; set; }
        public bool? AdvancedPaymentIndependentProperty { get; set; }
        public string PaymentConditionPaymentMethod { get; set; }
        public int? PaymentConditionInvoicePaymentDeadline { get; set; }
        public string FiduciaryEntityDescription { get; set; }
        public string FiduciaryEntityAccountNumber { get; set; }
        public string FiduciaryEntityNIT { get; set; }
        public bool? DefineWarranties { get; set; }
        public bool? SeriousnessOfTheOffer { get; set; }
        public bool? SeriousnessPercentageValueOfTheContractCheck { get; set; }
        public decimal? SeriousnessPercentageValueOfTheContract { get; set; }
        public bool? Compliance { get; set; }
        public bool? ComplianceInvestmentAdvancePayment { get; set; }
        public decimal? ComplianceInvestmentPercentage { get; set; }
        public DateTime? ComplianceInvestmentStartDate { get; set; }
        public DateTime? ComplianceInvestmentEndDate { get; set; }
        public bool? ComplianceRepaymentOfAdvancePayment { get; set; }
        public decimal? ComplianceRepaymentOfAdvancePaymentPercentage { get; set; }
        public DateTime? ComplianceRepaymentOfAdvancePaymentStartDate { get; set; }
        public DateTime? ComplianceRepaymentOfAdvancePaymentEndDate { get; set; }
        public bool? ComplianceContract { get; set; }
        public decimal? ComplianceContractPercentage { get; set; }
        public DateTime? ComplianceContractStartDate { get; set; }
        public DateTime? ComplianceContractEndDate { get; set; }
        public bool? ComplianceWagesPayment { get; set; }
        public decimal? ComplianceWagesPaymentPercentage { get; set; }
        public DateTime? ComplianceWagesPaymentStartDate { get; set; }
        public DateTime? ComplianceWagesPaymentEndDate { get; set; }
        public bool? ComplianceStabilityAndQualityOfWorks { get; set; }
        public decimal? ComplianceStabilityAndQualityOfWorksPercentage { get; set; }
        public DateTime? ComplianceStabilityAndQualityOfWorksStartDate { get; set; }
        public DateTime? ComplianceStabilityAndQualityOfWorksEndDate { get; set; }
        public bool? ComplianceQualityOfService { get; set; }
        public decimal? ComplianceQualityOfServicePercentage { get; set; }
        public DateTime? ComplianceQualityOfServiceStartDate { get; set; }
        public DateTime? ComplianceQualityOfServiceEndDate { get; set; }
        public bool? ComplianceQualityAndProperWorking { get; set; }
        public decimal? ComplianceQualityAndProperWorkingPercentage { get; set; }
        public DateTime? ComplianceQualityAndProperWorkingStartDate { get; set; }
        public DateTime? ComplianceQualityAndProperWorkingEndDate { get; set; }
        public bool? ComplianceOther { get; set; }
        public decimal? ComplianceOtherPercentage { get; set; }
        public DateTime? ComplianceOtherStartDate { get; set; }
        public DateTime? ComplianceOtherEndDate { get; set; }
        public string ComplianceOtherDescription { get; set; }
        public bool? ExtraContractualCivilLiability { get; set; }
        public bool? ExtraContractualCivilLiabilityWarrantyValueCheck { get; set; }
        public decimal? ExtraContractualCivilLiabilityWarrantyValue { get; set; }
    }

    public class ContractExecutionDocumentConnectUpdateDataContract
    {
        public string UniqueIdentifier { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public string UploadBy { get; set; }
    }

    public class AttestationDocumentConnectUpdateDataContract
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool ContractPhase { get; set; }
        public CUDListDataContract<DocumentSimpleExternalIntegrationConnectUpdateDataContract> Documents { get; set; }
    }

    public class LocationObjectConnectCUDListDataContract : CUDListDataContract<LocationObjectConnectUpdateDataContract, LocationObjectConnectCreateDataContract>
    {
    }

    public class LocationObjectConnectCreateDataContract
    {
        public string ContractLocation { get; set; }
        public string ContractCountry { get; set; }
        public string ContractStateCity { get; set; }
        public string ContractProvince { get; set; }
        public string ContractAddress { get; set; }
        public string ContractZipCode { get; set; }
    }

    public class LocationObjectConnectUpdateDataContract : LocationObjectConnectCreateDataContract
    {
    }

    public class ReplyAnalysisDataContract
    {
        public string ReplyUniqueIdentifier { get; set; }
        public string Reference { get; set; }
        public DateTime? ReplyDeliveryDateTime { get; set; }
    }

    public class OpeningPhaseDataContract
    {
        public long Id { get; set; }
        public string Label { get; set; }
        public bool? IsVisible { get; set; }
        public OpeningPhaseStateDataContract? BaseState { get; set; }
        public DateTime? EstimatedOpeningDateTime { get; set; }
        public DateTime? EffectiveOpeningDateTime { get; set; }
        public CUDListDataContract<InboxEnvelopeConnectUpdateDataContract> InboxEnvelopes { get; set; }
    }

    public class InboxEnvelopeConnectUpdateDataContract
    {
        public long Id { get; set; }
        public string ReplyIdentifier { get; set; }
        public int? ArrivalOrder { get; set; }
        public DateTime? ArrivalDatetime { get; set; }
        public InboxEnvelopeAcceptanceStateDataContract AcceptanceState { get; set; }
        public InboxEnvelopeOpeningStateDataContract? OpeningState { get; set; }
        public AssessmentStateDataContract? AssessmentState { get; set; }
        public CUDListDataContract<InboxNonComplianceConnectUpdateDataContract> NonCompliances { get; set; }
        public CUDListDataContract<InboxNoteConnectUpdateDataContract> Notes { get; set; }
        public CUDListDataContract<InboxLotConnectUpdateDataContract> Lots { get; set; }
    }

    public class InboxNonComplianceConnectUpdateDataContract
    {
        public NonComplianceTypeDataContract? NonComplianceType { get; set; }
        public string Notes { get; set; }
    }

    public class InboxNoteConnectUpdateDataContract
    {
        public string Content { get; set; }
        public DateTime? EffectiveDateTime { get; set; }
    }

    public class InboxLotConnectUpdateDataContract
    {
        public string LotName { get; set; }
        public LotAssessmentStateEnumDataContract? LotAssessmentState { get; set; }
    }

    public class ConnectExecutionResponseMessage
    {
        public bool Success { get; set; }
        public string StackTrace { get; set; }
        public int? ExecutionCode { get; set; }
        public string ExecutionMessage { get; set; }
        public CustomListDataContract<string> ExecutionMessagesAdditional { get; set; }
    }

    public class GetProcedureRequestConnectRequestMessage
    {
        public GetProcedureRequestConnectRequestMessage(IRequestCaller caller) { }
        public string ProcedureId { get; set; }
    }

    public class GetProcedureRequestConnectResponseMessage : ConnectExecutionResponseMessage
    {
        public CustomListDataContract<ProcedureRequestConnectDataContract> ProcedureRequestInfo { get; set; }
    }

    public class ProcedureRequestConnectDataContract
    {
        public ConnectProcedureDataContract ConnectProcedure { get; set; }
    }

    public class ConnectProcedureDataContract
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string ReqCode { get; set; }
        public string CategoryTypeCode { get; set; }
        public string ProcedureDescription { get; set; }
        public string CompanyProcedureCode { get; set; }
        public string TypeOfContract { get; set; }
        public string TypeOfContractReason { get; set; }
        public string TypeOfProcedure { get; set; }
        public string Status { get; set; }
        public decimal? BasePrice { get; set; }
        public DateTime? OpeningRepliesDate { get; set; }
        public DateTime? AwardDecisionMeetingDate { get; set; }
        public string CompanyNIT { get; set; }
        public string CompanyName { get; set; }
        public string CompanyPCI { get; set; }
        public CUDListDataContract<SIIFIntegrationItemUpdateDataContract> SIIFItems { get; set; }
    }

    public class GetListOfProceduresRequestsConnectRequestMessage
    {
        public GetListOfProceduresRequestsConnectRequestMessage(IRequestCaller caller) { }
        public string CompanyPCICode { get; set; }
        public DateTime InitialCreationDate { get; set; }
        public DateTime EndCreationDate { get; set; }
        public int PageFrom { get; set; }
        public int PageTo { get; set; }
    }

    public class GetListOfProceduresRequestsConnectResponseMessage : ConnectExecutionResponseMessage
    {
        public CompanyRefDataContract Company { get; set; }
        public CustomListDataContract<GetProceduresRequestsByCompanyCodeQueryResultSetDataContract> ProceduresRequestsList { get; set; }
        public CustomListDataContract<SIIFIntegrationDataContract> SIIFIntegrationList { get; set; }
    }

    public class GetProceduresRequestsByCompanyCodeQueryResultSetDataContract
    {
        public long? ProcedureRequestId { get; set; }
        public long? SIIFIntegrationId { get; set; }
        public string Code { get; set; }
        public string ReqCode { get; set; }
        public string CategoryTypeCode { get; set; }
        public string Description { get; set; }
        public string Reference { get; set; }
        public string TypeOfContract { get; set; }
        public string JustificationTypeOfContract { get; set; }
        public string TypeOfProcedure { get; set; }
        public string Status { get; set; }
        public decimal? BasePrice { get; set; }
        public DateTime? OpeningRepliesDate { get; set; }
        public DateTime? AwardDecisionMeetingDate { get; set; }
    }

    public class GetProcedureQuestionItemListRequestMessage
    {
        public GetProcedureQuestionItemListRequestMessage(IRequestCaller caller) { }
        public long ProcedureId { get; set; }
        public string CategoryTypeCode { get; set; }
    }

    public class GetProcedureQuestionItemListResponseMessage
    {
        public CustomListDataContract<QuestionItemsDataContract> QuestionnaireList { get; set; }
    }

    public class QuestionItemsDataContract
    {
        public string Description { get; set; }
        public CUDListDataContract<ProcedureQuestionItemConnectUpdateDataContract> QuestionItemConnect { get; set; }
    }

    public class ProcedureQuestionItemConnectUpdateDataContract
    {
        public string CategoryCode { get; set; }
        public string CategoryName { get; set; }
        public decimal? CeilingPrice { get; set; }
        public string Unit { get; set; }
        public decimal? Quantity { get; set; }
    }

    public class BuyerDossierDataContract
    {
        public string Reference { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SubProcedureTypeCode { get; set; }
        public string LegalFrameworkCode { get; set; }
        public string SpecificLegalFrameworkCode { get; set; }
        public string TypeOfContractCode { get; set; }
        public string SubTypeOfContractCode { get; set; }
        public int? Duration { get; set; }
        public DurationTypeLovDataContract? DurationType { get; set; }
        public DateTime? ContractEndDate { get; set; }
        public string JustificationTypeOfContractCode { get; set; }
        public bool? SameAddressOfOperation { get; set; }
        public string BudgetItem { get; set; }
        public string ProcedureCurrencyCode { get; set; }
        public bool? AcquisitionFromAnnualPurchasingPlan { get; set; }
        public bool? IsEstimatedValueExact { get; set; }
        public decimal? BasePrice { get; set; }
        public string ProcedureCurrencyRangeCode { get; set; }
        public bool? IsRelatedToBuyerDossier { get; set; }
        public bool? WithProposalsPresentationPhase { get; set; }
        public bool CommercialAgreement { get; set; }
        public CommercialAgreementCUDListDataContract CommercialAgreements { get; set; }
        public ProcedurePurposeDataContract? ProcedurePurpose { get; set; }
        public ContractScopeDataContract? ContractScope { get; set; }
        public DossierLanguageCUDListDataContract Languages { get; set; }
    }

    public class CommercialAgreementCUDListDataContract : CUDListDataContract<CommercialAgreementUpdateDataContract, CommercialAgreementCreateDataContract>
    {
    }

    public class CommercialAgreementCreateDataContract
    {
        public string Description { get; set; }
        public string UniqueIdentifier { get; set; }
    }

    public class CommercialAgreementUpdateDataContract : CommercialAgreementCreateDataContract
    {
    }

    public class DossierLanguageCUDListDataContract : CUDListDataContract<DossierLanguageUpdateDataContract, DossierLanguageCreateDataContract>
    {
    }

    public class DossierLanguageCreateDataContract
    {
        public string LocalizationCode { get; set; }
    }

    public class DossierLanguageUpdateDataContract : DossierLanguageCreateDataContract
    {
    }

    public class InternalCommentsDataContract
    {
        public string OwnerCode { get; set; }
        public string OwnerCompanyCode { get; set; }
        public string UserComment { get; set; }
        public DateTime? ExecutionDate { get; set; }
    }

    public class ProcedureRequestDataContract
    {
        public string Reference { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool? IsPublic { get; set; }
        public bool? IsPublicPublicity { get; set; }
        public bool? ShowAwardDetailsOnPublicSearch { get; set; }
        public bool? AllowVisitsToThePlaceOfWork { get; set; }
        public string AdditionalInformation { get; set; }
        public int? BidMaintenanceTerm { get; set; }
        public DurationTypeLovDataContract? BidMaintenanceTermType { get; set; }
        public bool? DefineBasePrice { get; set; }
        public decimal? BasePrice { get; set; }
        public decimal? BasePriceVAT { get; set; }
        public bool? DefineMinimumPrice { get; set; }
        public bool? AllowNegotiation { get; set; }
        public bool? AllowAuction { get; set; }
        public string AllowAuctionInfo { get; set; }
        public string ExternalComments { get; set; }
        public bool? DefineLots { get; set; }
        public bool? PriceBoundariesPerLot { get; set; }
        public bool? UsePriceListValues { get; set; }
        public bool? DefineAdvancedSettings { get; set; }
        public int? IntermediumDecimalPlaces { get; set; }
        public int? TotalsDecimalPlaces { get; set; }
        public bool? RequireSubmissionOfSamples { get; set; }
        public string SampleSubmissionNotes { get; set; }
        public WhenWillSampleSubmissionBeRequiredEnumDataContract? WhenWillSampleSubmissionBeRequired { get; set; }
        public bool? LimitRepliesToSmallCompanies { get; set; }
        public PaymentMethodsDataContract? PaymentMethod { get; set; }
        public PaymentTermsDataContract? PaymentTerm { get; set; }
        public FinancialSettingsDataContract FinancialSettings { get; set; }
        public SIIFIntegrationDataContract SIIFIntegration { get; set; }
        public DateTime? AuctionStartDateTime { get; set; }
        public DateTime? AuctionEndDateTime { get; set; }
        public DateTime? AuctionPublishParticipantsDateTime { get; set; }
    }

    public class FinancialSettingsDataContract
    {
        public AmortizationPlanCUDListDataContract AmortizationPlan { get; set; }
        public bool? DefinePaymentPlan { get; set; }
        public bool? AdvancePayments { get; set; }
        public decimal? AdvancePaymentsPercentage { get; set; }
        public bool? AdvancePayIndependentProperty { get; set; }
        public bool? AdvancePayBankAccount { get; set; }
        public bool? AdvancePayOtherCheck { get; set; }
        public string AdvancePayOtherDescription { get; set; }
        public bool? Warranties { get; set; }
        public bool? Compliance { get; set; }
        public bool? ComplianceInvestment { get; set; }
        public decimal? ComplianceInvestPercentage { get; set; }
        public DateTime? ComplianceInvestStartDate { get; set; }
        public DateTime? ComplianceInvestEndDate { get; set; }
        public bool? ComplianceRepayment { get; set; }
        public decimal? ComplianceRepayPercentage { get; set; }
        public DateTime? ComplianceRepayStartDate { get; set; }
        public DateTime? ComplianceRepayEndDate { get; set; }
        public bool? ComplianceWages { get; set; }
        public decimal? ComplianceWagesPercentage { get; set; }
        public DateTime? ComplianceWagesStartDate { get; set; }
        public DateTime? ComplianceWagesEndDate { get; set; }
        public bool? ComplianceWorksQuality { get; set; }
        public decimal? ComplianceWorksPercentage { get; set; }
        public DateTime? ComplianceWorksStartDate { get; set; }
        public DateTime? ComplianceWorksEndDate { get; set; }
        public bool? ComplianceContract { get; set; }
        public decimal? ComplianceContractPercentage { get; set; }
        public DateTime? ComplianceContractStartDate { get; set; }
        public DateTime? ComplianceContractEndDate { get; set; }
        public bool? ComplianceServiceQuality { get; set; }
        public decimal? ComplianceServicePercentage { get; set; }
        public DateTime? ComplianceServiceStartDate { get; set; }
        public DateTime? ComplianceServiceEndDate { get; set; }
        public bool? ComplianceGoodsQuality { get; set; }
        public decimal? ComplianceGoodsPercentage { get; set; }
        public DateTime? ComplianceGoodsStartDate { get; set; }
        public DateTime? ComplianceGoodsEndDate { get; set; }
        public bool? ComplianceOther { get; set; }
        public decimal? ComplianceOtherPercentage { get; set; }
        public DateTime? ComplianceOtherStartDate { get; set; }
        public DateTime? ComplianceOtherEndDate { get; set; }
        public string ComplianceOtherDescription { get; set; }
        public bool? CivilLiability { get; set; }
        public bool? CivilLiabilityValueCheck { get; set; }
        public decimal? CivilLiabilityValue { get; set; }
        public bool? CivilLiabilityPercentageCheck { get; set; }
        public decimal? CivilLiabilityPercentage { get; set; }
        public bool? CivilLiabilityMinWagesCheck { get; set; }
        public decimal? CivilLiabilityMinWages { get; set; }
        public bool? Seriousness { get; set; }
        public bool? SeriousnessPercentageCheck { get; set; }
        public decimal? SeriousnessPercentage { get; set; }
        public bool? SeriousnessMinWagesCheck { get; set; }
        public decimal? SeriousnessMinWages { get; set; }
        public bool? ProofOfDeposit { get; set; }
    }

    public class AmortizationPlanCUDListDataContract : CUDListDataContract<AmortizationPlanUpdateDataContract, AmortizationPlanCreateDataContract>
    {
    }

    public class AmortizationPlanCreateDataContract
    {
        public decimal? PaymentPlanValue { get; set; }
        public decimal? AmortizationValue { get; set; }
    }

    public class AmortizationPlanUpdateDataContract : AmortizationPlanCreateDataContract
    {
        public int? PaymentId { get; set; }
        public decimal? ExpectedTotalValue { get; set; }
        public DateTime? ExpectedInvoiceIssueDate { get; set; }
        public decimal? AmortizationUpdateValue { get; set; }
        public decimal? PaymentPlanUpdateValue { get; set; }
    }

    public class RequestDateDataContract
    {
        public DateTypeDataContract Type { get; set; }
        public DateTime? SelectedDateTime { get; set; }
        public int? OpeningEnvelopeIndex { get; set; }
    }

    public class LotDataContract
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? LotNumber { get; set; }
        public LotContentTypeDataContract ContentType { get; set; }
        public decimal? BasePrice { get; set; }
        public decimal? BasePriceVAT { get; set; }
    }

    public class RequestAttestationDataContract
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool? DeliveredOnAward { get; set; }
        public bool DeliveryByExternalSource { get; set; }
        public bool Selectable { get; set; }
        public bool SubmissionAlsoInPaper { get; set; }
        public RequestAttestationPeriodCUDListDataContract Periods { get; set; }
    }

    public class RequestAttestationPeriodCUDListDataContract : CUDListDataContract<RequestAttestationPeriodUpdateDataContract, RequestAttestationPeriodCreateDataContract>
    {
    }

    public class RequestAttestationPeriodCreateDataContract
    {
        public int? Year { get; set; }
    }

    public class RequestAttestationPeriodUpdateDataContract : RequestAttestationPeriodCreateDataContract
    {
    }

    public class ContractDocListDataContract
    {
        public string PaymentInfo { get; set; }
        public decimal? Price { get; set; }
        public bool IsPaid { get; set; }
    }

    public class EvaluationConfigDataContract
    {
        public bool? DefineEvaluation { get; set; }
        public EvaluationConfigDefinitionTypeDataContract? DefinitionType { get; set; }
        public EvaluationConfigMethodDataContract? EvaluationMethod { get; set; }
        public bool? PublishEvaluationSystemToBidders { get; set; }
    }
}

namespace AlneDex.BLTemplate.Services.Contracts.Tendering
{
    public class CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage
    {
        public CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string CatalogUniqueIdentifier { get; set; }
        public string ProcedureTeamIntegrationUniqueIdentifier { get; set; }
        public string OperationReference { get; set; }
        public BuyerDossierDataContract BuyerDossier { get; set; }
        public string BuyerDossierCategorizationNorm { get; set; }
        public string BuyerDossierCategoryCode { get; set; }
        public Dictionary<CategorizationItemDataContract, CategorizationItemDataContract> AdditionalCategoryCodes { get; set; }
        public CategorizationItemDataContract SupplementaryCategory { get; set; }
        public LocationDataContract Location { get; set; }
        public CustomListDataContract<LocationDataContract> AdditionalContractLocations { get; set; }
        public CustomListDataContract<InternalCommentsDataContract> InternalComments { get; set; }
        public ProcedureRequestDataContract ProcedureRequest { get; set; }
        public CustomListDataContract<RequestDateDataContract> RequestDates { get; set; }
        public CustomListDataContract<LotDataContract> Lots { get; set; }
        public CustomListDataContract<DataSheetQuestionnaireToIntegrateDataContract> Questionnaires { get; set; }
        public bool? InvitationSuggestCompaniesByCategory { get; set; }
        public Dictionary<string, string> Invitation { get; set; }
        public Dictionary<string, string> InvitationCategoryCodes { get; set; }
        public CustomListDataContract<RequestAttestationDataContract> AttestationDocuments { get; set; }
        public CustomListDataContract<RequestAttestationDataContract> OtherDocumentsList { get; set; }
        public ContractDocListDataContract ContractDocument { get; set; }
        public CustomListDataContract<EvaluationConfigDataContract> Evaluation { get; set; }
    }

    public class CreateBuyerDossierAndProcedureFromExternalIntegrationResponseMessage : ExternalIntegrationResponseMessage
    {
        public string PPI { get; set; }
    }

    public class GetProcurementContractsConnectRequestMessage
    {
        public GetProcurementContractsConnectRequestMessage(IRequestCaller caller) { }
        public string CompanyCode { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
        public string PPI { get; set; }
        public string UniqueIdentifier { get; set; }
    }

    public class GetProcurementContractsConnectResponseMessage
    {
        public CustomListDataContract<GetProcurementContractConnectDataContract> ProcurementContracts { get; set; }
    }

    public class GetOffersForExternalIntegrationRequestMessage
    {
        public GetOffersForExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string ProcedureRequestUniqueIdentifier { get; set; }
    }

    public class GetOffersForExternalIntegrationResponseMessage
    {
        public ConnectProcedureRequestOfferDataDataContract ConnectProcedureRequestData { get; set; }
    }

    public class GetOfferDetailForExternalIntegrationRequestMessage
    {
        public GetOfferDetailForExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string ReplyAnalysisUniqueIdentifier { get; set; }
    }

    public class GetOfferDetailForExternalIntegrationResponseMessage : ExternalIntegrationResponseMessage
    {
        public ConnectOfferExternalIntegrationDataContract Offer { get; set; }
    }

    public class GetProcedureInboxDetailsForExternalIntegrationRequestMessage
    {
        public GetProcedureInboxDetailsForExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string ProcedureRequestUniqueIdentifier { get; set; }
    }

    public class GetProcedureInboxDetailsForExternalIntegrationResponseMessage : ExternalIntegrationResponseMessage
    {
        public string ProcedureReference { get; set; }
        public string BusinessOperation { get; set; }
        public string ProcedureType { get; set; }
        public CustomListDataContract<OpeningPhaseDataContract> OpeningPhases { get; set; }
        public CustomListDataContract<ReplyAnalysisDataContract> Replies { get; set; }
        public CustomListDataContract<DocumentDataContract> Documents { get; set; }
        public Dictionary<long, CompanyRefDataContract> CompaniesByInbox { get; set; }
    }

    public class UploadDocumentExternalIntegrationRequestMessage
    {
        public UploadDocumentExternalIntegrationRequestMessage(IRequestCaller caller) { }
        public string ProcedureReference { get; set; }
        public string FileName { get; set; }
        public string FileDescription { get; set; }
        public string FileId { get; set; }
        public long Size { get; set; }
        public DocumentUploadTypeExternalIntegrationDataContract DocumentUploadType { get; set; }
        public bool? IsPublic { get; set; }
        public bool? IsPaid { get; set; }
    }

    public class UploadDocumentExternalIntegrationResponseMessage : ExternalIntegrationResponseMessage
    {
        public string DocumentUniqueIdentifier { get; set; }
    }
}
