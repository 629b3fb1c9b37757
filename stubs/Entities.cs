// Stand-in for the integration entities (AlneDex.ExternalIntegration.Entities.*): it holds only what
// the Connect module calls, every operation's input and output. They round-trip through XmlSerializer;
// a constructor creates only the lists that the module fills without creating them.
using System;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Services.Contracts.Common;
using AlneDex.ExternalIntegration.Entities.Connect;

namespace AlneDex.ExternalIntegration.Entities.Connect
{
    public enum ObjectTypeExternalIntegrationEnum { BuyerDossier, ProcedureRequest, Award, ProcurementContract }
    public enum ObjectStatesEnum { Draft, Active, Published, Approved, Signed, Closed }
    public enum MessageTypesExternalIntegrationEnum { Clarification, Notification }
    public enum MessageStatesExternalIntegrationEnum { Unread, Read }
    public enum AwardStateEnumEnum { Draft, Approved, Closed }
    public enum AwardTypeEnumEnum { Total, Partial }
    public enum AwardItemResultEnum { Awarded, NotAwarded }
    public enum OfferTypesEnum { Standard, Variant }
    public enum ProcurementContractTypeEnum { Goods, Services, Works }
    public enum QuestionTypeExternalIntegrationEnum { Text, PriceList, YesNo }
    public enum PriceListScreenConfigurationTypesEnum { Simple, Detailed }
    public enum LineTypesEnum { Item, Group }
    public enum DurationTypeLovEnum { Days, Months, Years }
    public enum DurationTypeExternalIntegrationEnum { Days, Months, Years }
    public enum AssociationPurposeTypeExternalIntegrationEnum { Addition, Extension }
    public enum BankAccountTypeExternalIntegrationEnum { Savings, Checking }
    public enum ExpenseTypeExternalIntegrationEnumEnum { Operating, Investment }
    public enum BudgetOriginExternalIntegrationEnumEnum { National, Own }
    public enum AttestationDocumentPhasesEnum { Contract, Execution }
    public enum OpeningPhaseStateEnum { Scheduled, Opened, Closed }
    public enum InboxEnvelopeAcceptanceStateEnum { Pending, Accepted, Rejected }
    public enum InboxEnvelopeOpeningStateEnum { Closed, Opened }
    public enum InboxEnvelopeAssessmentStateEnum { Pending, Compliant, NonCompliant }
    public enum LotAssessmentStateEnum { Pending, Compliant, NonCompliant }
    public enum ProcedurePurposeExternalIntegrationEnum { Purchase, Sale }
    public enum ContractScopeExternalIntegrationEnum { National, International }
    public enum PaymentMethodsExternalIntegrationEnum { Transfer, Check }
    public enum PaymentTermsExternalIntegrationEnum { Days30, Days60 }
    public enum EvaluationConfigDefinitionTypeEnum { Global, PerLot }
    public enum EvaluationConfigMethodEnum { LowestPrice, MostAdvantageous }
    public enum UploadDocumentChoiceEnum { Procedure, Contract }

    public class DocumentSimpleExternalIntegration
    {
        public string Name { get; set; }
        public string UniqueIdentifier { get; set; }
    }

    public class GetMessagesObject
    {
        public string ProcedureReference { get; set; }
        public MessageTypesExternalIntegrationEnum? MessageType { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
    }

    public class RecipientObject
    {
        public string Recipient { get; set; }
    }

    public class MessageExternalIntegrationObject
    {
        public string ProcedureReference { get; set; }
        public string FromCompany { get; set; }
        public string FromUser { get; set; }
        public DateTime? MessageDate { get; set; }
        public string MessageReference { get; set; }
        public MessageStatesExternalIntegrationEnum MessageState { get; set; }
        public MessageTypesExternalIntegrationEnum MessageType { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public EntityList<RecipientObject> ToRecipients { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> Attachments { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> Signatures { get; set; }
    }

    public class MessageExternalIntegrationResponse
    {
        public EntityList<MessageExternalIntegrationObject> MessageExternalIntegrationObjects { get; set; } = new EntityList<MessageExternalIntegrationObject>();
        public bool HasMoreInformation { get; set; }
    }

    public class GetAwardsObject
    {
        public string AwardUniqueIdentifier { get; set; }
        public string BuyerDossierPPI { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
    }

    public class AwardsObjectResponse
    {
        public string AwardUniqueIdentifier { get; set; }
        public AwardStateEnumEnum? AwardState { get; set; }
        public AwardTypeEnumEnum? AwardType { get; set; }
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
        public EntityList<JuryObject> JuryObjects { get; set; }
        public EntityList<LotObject> LotObjects { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> InternalDocuments { get; set; }
        public AwardsObjectDocumentResponse PreliminaryReport { get; set; }
        public AwardsObjectDocumentResponse FinalReport { get; set; }
        public AwardsObjectDocumentResponse InternalReport { get; set; }
    }

    public class AwardsObjectDocumentResponse
    {
        public EntityList<DocumentSimpleExternalIntegration> Documents { get; set; }
    }

    public class JuryObject
    {
        public string Role { get; set; }
        public string Name { get; set; }
        public DateTime? OpeningTimestamp { get; set; }
    }

    public class LotObject
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? Number { get; set; }
        public decimal? BasePrice { get; set; }
        public EntityList<LotLineObject> LotLineObjects { get; set; }
    }

    public class LotLineObject
    {
        public int? Rank { get; set; }
        public int? ArrivalOrder { get; set; }
        public string ReplyReference { get; set; }
        public string ReplyOperator { get; set; }
        public decimal? Score { get; set; }
        public decimal? Value { get; set; }
        public AwardItemResultEnum? AwardItemResult { get; set; }
    }

    public class GetProcurementContractsObject
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
        public string PPI { get; set; }
        public string UniqueIdentifier { get; set; }
    }

    public class ContractStateResponse
    {
        public EntityList<ContractStateObject> ContractStateObjects { get; set; } = new EntityList<ContractStateObject>();
        public bool HasMoreInformation { get; set; }
    }

    public class ContractStateObject
    {
        public string UniqueIdentifier { get; set; }
        public bool? AssociatedToOtherContract { get; set; }
        public int? Duration { get; set; }
        public DurationTypeLovEnum? DurationType { get; set; }
        public AssociationPurposeTypeExternalIntegrationEnum? AssociationPurpose { get; set; }
        public EntityList<AssociatedContractsSimpleExternalIntegration> AssociatedContracts { get; set; } = new EntityList<AssociatedContractsSimpleExternalIntegration>();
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
        public ProcurementContractTypeEnum? TypeOfContract { get; set; }
        public DateTime? ContractStart { get; set; }
        public DateTime? ContractEnd { get; set; }
        public string EProcurementProfile { get; set; }
        public string LegalFramework { get; set; }
        public string Operation { get; set; }
        public string OperationReference { get; set; }
        public string BuyerDossierReference { get; set; }
        public string ProposalReference { get; set; }
        public bool? ReplyAsCompaniesGroup { get; set; }
        public long OrderNumber { get; set; }
        public DateTime? SentToSupplierDate { get; set; }
        public EntityList<CompanyGroupDataExternalIntegration> CompanyGroupForReply { get; set; }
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
        public LocationObject LocationObject { get; set; }
        public QuestionnaireExternalIntegration Questionnaire { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> ExecutionDocuments { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> ContractDocuments { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> MinuteDocuments { get; set; }
        public bool? DefineDeadlineForContractMinuteAceptance { get; set; }
        public DateTime? DueDateForContractMinuteAcceptance { get; set; }
        public bool IsDirectAward { get; set; }
        public ObjectStatesEnum? BaseState { get; set; }
        public EntityList<ContractSupplierBankInformationExternalIntegration> ContractSupplierBankInformation { get; set; }
        public FinancialSettingsForGetProcurementContractExternalIntegration FinancialSettings { get; set; }
        public string ContractCommentsGroupOfCompanies { get; set; }
        public string ContractCommentsAddedBy { get; set; }
        public DateTime? ContractCommentsAddedOn { get; set; }
        public string ContractCommentsInternalComments { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> ContractAttachments { get; set; }
        public EntityList<ContractExecutionDocumentExternalIntegration> ContractExecutionDocuments { get; set; } = new EntityList<ContractExecutionDocumentExternalIntegration>();
        public EntityList<LocationObject> AdditionalContractLocations { get; set; }
        public ExpenseTypeExternalIntegrationEnumEnum? BudgetSettingsExpenseType { get; set; }
        public BudgetOriginExternalIntegrationEnumEnum? BudgetOrigin { get; set; }
        public bool? CompanyRegisterInSIIF { get; set; }
        public EntityList<AttestationDocumentsExternalIntegration> AttestationDocuments { get; set; } = new EntityList<AttestationDocumentsExternalIntegration>();
    }

    public class AssociatedContractsSimpleExternalIntegration
    {
        public string Reference { get; set; }
    }

    public class CompanyGroupDataExternalIntegration
    {
        public string CompanyIdentifier { get; set; }
        public string CompanyLocation { get; set; }
        public string CompanyName { get; set; }
        public bool? IsLeader { get; set; }
        public decimal? Percentage { get; set; }
        public string CompanyCode { get; set; }
    }

    public class LocationObject
    {
        public string ContractLocation { get; set; }
        public string ContractCountry { get; set; }
        public string ContractStateCity { get; set; }
        public string ContractProvince { get; set; }
        public string ContractAddress { get; set; }
        public string ContractZipCode { get; set; }
    }

    public class QuestionnaireExternalIntegration
    {
        public string SobreDescription { get; set; }
        public int? SobreNumber { get; set; }
        public EntityList<QuestionExternalIntegration> Questions { get; set; }
    }

    public class QuestionExternalIntegration
    {
        public QuestionTypeExternalIntegrationEnum QuestionType { get; set; }
        public PriceListScreenConfigurationTypesEnum? PriceListScreenConfiguration { get; set; }
        public string QuestionContent { get; set; }
        public bool? IsMandatoryQuestion { get; set; }
        public bool? AllLinesAreMandatory { get; set; }
        public bool? CountsToProposalTotalValue { get; set; }
        public bool? RequiresEvidence { get; set; }
        public bool? SingleLineAnswer { get; set; }
        public string Answer { get; set; }
        public int? LotNumber { get; set; }
        public int? AnswerMaxLength { get; set; }
        public string HelpText { get; set; }
        public bool? DefineSpecificCategory { get; set; }
        public bool? AddExtraSpecification { get; set; }
        public EntityList<LineQuestionExternalIntegration> Lines { get; set; }
    }

    public class LineQuestionExternalIntegration
    {
        public LineTypesEnum LineType { get; set; }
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
        public EntityList<LineQuestionExternalIntegration> Lines { get; set; } = new EntityList<LineQuestionExternalIntegration>();
    }

    public class ContractSupplierBankInformationExternalIntegration
    {
        public string CompanyName { get; set; }
        public string BankName { get; set; }
        public BankAccountTypeExternalIntegrationEnum? AccountType { get; set; }
        public string AccountNumber { get; set; }
    }

    public class AmortizationPlanExternalIntegration
    {
        public int? PaymentId { get; set; }
        public decimal? AmortizationValue { get; set; }
        public decimal? PaymentPlanValue { get; set; }
        public decimal? ExpectedTotalValue { get; set; }
        public DateTime? ExpectedInvoiceIssueDate { get; set; }
        public decimal? AmortizationUpdateValue { get; set; }
        public decimal? PaymentPlanUpdateValue { get; set; }
    }

    public class FinancialSettingsForGetProcurementContractExternalIntegration
    {
        public EntityList<AmortizationPlanExternalIntegration> AmortizationPlan { get; set; } = new EntityList<AmortizationPlanExternalIntegration>();
        public DocumentSimpleExternalIntegration FiduciaryEntityAttachment { get; set; }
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

    public class ContractExecutionDocumentExternalIntegration
    {
        public string UniqueIdentifier { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public string UploadBy { get; set; }
    }

    public class AttestationDocumentsExternalIntegration
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public AttestationDocumentPhasesEnum Phase { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> Documents { get; set; } = new EntityList<DocumentSimpleExternalIntegration>();
    }

    public class ProcedureRequestOfferData
    {
        public EntityList<OfferExternalIntegration> Offers { get; set; }
        public EntityList<NegotiationRequestOfferData> NegotiationOffers { get; set; }
    }

    public class NegotiationRequestOfferData
    {
        public int? RoundNumber { get; set; }
        public EntityList<OfferExternalIntegration> NegotiationOffers { get; set; }
    }

    public class OfferExternalIntegration
    {
        public string UniqueIdentifier { get; set; }
        public string Reference { get; set; }
        public DateTime? SubmitDate { get; set; }
        public bool? IsOpen { get; set; }
        public string LegalName { get; set; }
        public string PhaseLabel { get; set; }
        public string CommercialName { get; set; }
        public decimal? TotalValue { get; set; }
        public string VAT { get; set; }
        public string Address { get; set; }
        public OfferTypesEnum? OfferType { get; set; }
        public bool? CounterProposal { get; set; }
        public bool? ExternalProposal { get; set; }
        public bool? ReplyAsCompaniesGroup { get; set; }
        public EntityList<CompanyGroupDataExternalIntegration> CompanyGroupForReply { get; set; }
        public EntityList<QuestionnaireExternalIntegration> Questionnaires { get; set; }
        public EntityList<OfferEnvelopeExternalIntegration> Envelopes { get; set; } = new EntityList<OfferEnvelopeExternalIntegration>();
    }

    public class OfferEnvelopeExternalIntegration
    {
        public long EnvelopeId { get; set; }
        public string EnvelopeName { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> Attachments { get; set; } = new EntityList<DocumentSimpleExternalIntegration>();
    }

    public class OpeningPhaseExternalIntegration
    {
        public DateTime? EstimatedOpeningDate { get; set; }
        public DateTime? EffectiveOpeningDate { get; set; }
        public OpeningPhaseStateEnum? OpeningPhaseState { get; set; }
        public string EnvelopeName { get; set; }
        public string EnvelopeType { get; set; }
        public EntityList<InboxEnvelopeExternalIntegration> InboxEnvelopes { get; set; }
        public EntityList<DocumentSimpleExternalIntegration> OpenProtocolReports { get; set; } = new EntityList<DocumentSimpleExternalIntegration>();
    }

    public class InboxEnvelopeExternalIntegration
    {
        public int? ArrivalOrder { get; set; }
        public DateTime? ArrivalDatetime { get; set; }
        public InboxEnvelopeAcceptanceStateEnum AcceptanceState { get; set; }
        public InboxEnvelopeOpeningStateEnum? OpeningState { get; set; }
        public InboxEnvelopeAssessmentStateEnum? AssessmentState { get; set; }
        public string SupplierCompanyCommercialName { get; set; }
        public string SupplierCompanyLegalName { get; set; }
        public string SupplierCompanyVAT { get; set; }
        public string OfferReference { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public EntityList<InboxLotExternalIntegration> Lots { get; set; }
        public EntityList<InboxNonComplianceExternalIntegration> NonCompliances { get; set; } = new EntityList<InboxNonComplianceExternalIntegration>();
        public EntityList<InboxNoteExternalIntegration> Notes { get; set; } = new EntityList<InboxNoteExternalIntegration>();
    }

    public class InboxNonComplianceExternalIntegration
    {
        public string NonComplianceType { get; set; }
        public string Notes { get; set; }
    }

    public class InboxNoteExternalIntegration
    {
        public string Content { get; set; }
        public DateTime? EffectiveDateTime { get; set; }
    }

    public class InboxLotExternalIntegration
    {
        public string LotName { get; set; }
        public LotAssessmentStateEnum? LotAssessmentState { get; set; }
    }

    public class GetProcedureStateResponse
    {
        public bool HasMoreInformation { get; set; }
        public EntityList<GetProcedureStateObject> ProcedureStateObjects { get; set; } = new EntityList<GetProcedureStateObject>();
    }

    public class GetProcedureStateObject
    {
        public string PPI { get; set; }
        public string UniqueIdentifier { get; set; }
        public string ParentUniqueIdentifier { get; set; }
        public ObjectTypeExternalIntegrationEnum ObjectType { get; set; }
        public ObjectStatesEnum BaseState { get; set; }
        public EntityList<GetProcedureStateObject> Childs { get; set; } = new EntityList<GetProcedureStateObject>();
    }

    public class ProcedureRequestSearchObject
    {
        public string ProcedureId { get; set; }
    }

    public class ProcedureRequestObjectResponse
    {
        public EntityList<ProcedureRequestExternalIntegrationObject> ProcedureRequestList { get; set; }
        public int ExecutionCode { get; set; }
        public string ExecutionMessage { get; set; }
    }

    public class ProceduresRequestsObjectResponse
    {
        public bool HasMoreInformation { get; set; }
        public EntityList<ProcedureRequestExternalIntegrationObject> ProcedureRequestsList { get; set; }
        public int ExecutionCode { get; set; }
        public string ExecutionMessage { get; set; }
    }

    public class ProcedureRequestExternalIntegrationObject
    {
        public string Code { get; set; }
        public string ReqCode { get; set; }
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
        public EntityList<SIIFIntegrationItemConnect> SIIFItemsCDP { get; set; }
        public EntityList<SIIFIntegrationItemConnect> SIIFItemsAVF { get; set; }
        public EntityList<QuestionItems> Questionnaire { get; set; }
    }

    public class SIIFIntegrationItemConnect
    {
        public string Code { get; set; }
        public decimal? Balance { get; set; }
        public decimal? UsedValue { get; set; }
        public string PCICode { get; set; }
        public string IntegrationState { get; set; }
    }

    public class QuestionItems
    {
        public string Description { get; set; }
        public EntityList<ProcedureQuestionItemConnect> QuestionItemConnect { get; set; }
    }

    public class ProcedureQuestionItemConnect
    {
        public string CategoryCode { get; set; }
        public string CategoryName { get; set; }
        public decimal? CeilingPrice { get; set; }
        public string Unit { get; set; }
        public decimal? Quantity { get; set; }
    }

    public class BuyerDossierDataExternalIntegration
    {
        public string Reference { get; set; }
        public string OperationReference { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SubProcedureTypeCode { get; set; }
        public string LegalFrameworkCode { get; set; }
        public string SpecificLegalFrameworkCode { get; set; }
        public string TypeOfContractCode { get; set; }
        public string SubTypeOfContractCode { get; set; }
        public int? Duration { get; set; }
        public DurationTypeExternalIntegrationEnum? DurationType { get; set; }
        public DateTime? ContractEndDate { get; set; }
        public string JustificationTypeOfContractCode { get; set; }
        public bool? SameAddressOfOperation { get; set; }
        public string BudgetItem { get; set; }
        public string ProcedureCurrency { get; set; }
        public bool? AcquisitionFromAnnualPurchasingPlan { get; set; }
        public bool? IsEstimatedValueExact { get; set; }
        public decimal? EstimatedValue { get; set; }
        public string EstimatedValueCurrency { get; set; }
        public bool? IsRelatedToBuyerDossier { get; set; }
        public bool? WithProposalsPresentationPhase { get; set; }
        public bool? CommercialAgreement { get; set; }
        public EntityList<CommercialAgreementExternalIntegration> CommercialAgreements { get; set; }
        public ProcedurePurposeExternalIntegrationEnum? ProcedurePurpose { get; set; }
        public ContractScopeExternalIntegrationEnum? ContractScope { get; set; }
        public CategoryExternalIntegration Category { get; set; }
        public EntityList<AdditionalCategoryExternalIntegration> AdditionalCategory { get; set; }
        public CategoryExternalIntegration SupplementaryCategory { get; set; }
        public EntityList<LanguageExternalIntegration> Languages { get; set; }
        public LocationExternalIntegration Location { get; set; }
        public EntityList<LocationExternalIntegration> AdditionalContractLocations { get; set; }
        public EntityList<UserInternalCommentExternalIntegration> UserInternalComments { get; set; }
    }

    public class CommercialAgreementExternalIntegration
    {
        public string Description { get; set; }
        public string UniqueIdentifier { get; set; }
    }

    public class CategoryExternalIntegration
    {
        public string Norm { get; set; }
        public string Code { get; set; }
    }

    public class AdditionalCategoryExternalIntegration
    {
        public CategoryExternalIntegration MainCategory { get; set; }
        public CategoryExternalIntegration SupplementaryCategory { get; set; }
    }

    public class LanguageExternalIntegration
    {
        public string Code { get; set; }
    }

    public class LocationExternalIntegration
    {
        public string LocationCode { get; set; }
        public string StreetAddress { get; set; }
        public string ZipCode { get; set; }
    }

    public class UserInternalCommentExternalIntegration
    {
        public string UserComment { get; set; }
    }

    public class ProcedureRequestDataExternalIntegration
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool? IsPublic { get; set; }
        public bool? IsPublicPublicity { get; set; }
        public bool? ShowAwardDetailsOnPublicSearch { get; set; }
        public bool? AllowVisitsToThePlaceOfWork { get; set; }
        public string AdditionalInformation { get; set; }
        public int? BidMaintenanceTerm { get; set; }
        public DurationTypeExternalIntegrationEnum? BidMaintenanceTermType { get; set; }
        public bool? DefineBasePrice { get; set; }
        public decimal? BasePrice { get; set; }
        public decimal? BasePriceVAT { get; set; }
        public bool? DefineMinimumPrice { get; set; }
        public bool? AllowNegotiation { get; set; }
        public bool? AllowAuction { get; set; }
        public string AllowAuctionInfo { get; set; }
        public string ExternalComments { get; set; }
        public bool? DefineLots { get; set; }
        public bool? DefinePriceBoundariesPerLot { get; set; }
        public bool? UsePriceListValues { get; set; }
        public bool? DefineAdvancedSettings { get; set; }
        public int? IntermediumDecimalPlaces { get; set; }
        public int? TotalsDecimalPlaces { get; set; }
        public bool? RequireSubmissionOfSamples { get; set; }
        public string SampleSubmissionNotes { get; set; }
        public WhenWillSampleSubmissionBeRequiredEnumDataContract? WhenWillSampleSubmissionBeRequired { get; set; }
        public bool? LimitRepliesToSmallCompanies { get; set; }
        public PaymentMethodsExternalIntegrationEnum? PaymentMethod { get; set; }
        public PaymentTermsExternalIntegrationEnum? PaymentTerm { get; set; }
        public FinancialSettingsExternalIntegration FinancialSettings { get; set; }
        public SIIFIntegrationExternalIntegration SIIFIntegration { get; set; }
        public EntityList<DateExternalIntegration> Dates { get; set; }
        public EntityList<LotExternalIntegration> Lots { get; set; }
        public AuctionExternalIntegration Auction { get; set; }
        public EntityList<QuestionnaireExternalIntegration> Questionnaires { get; set; }
        public InvitationConfigurationExternalIntegration InvitationConfiguration { get; set; }
        public EntityList<RequestAttestationDocExternalIntegration> RequestAttestationDocs { get; set; }
        public bool? OtherDocumentsRequired { get; set; }
        public EntityList<OtherDocumentExternalIntegration> OtherDocumentsList { get; set; }
        public ContractDocumentExternalIntegration ContractDocument { get; set; }
        public EvaluationExternalIntegration Evaluation { get; set; }
    }

    public class FinancialSettingsExternalIntegration
    {
        public EntityList<AmortizationPlanExternalIntegration> AmortizationPlan { get; set; }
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

    public class SIIFIntegrationExternalIntegration
    {
        public ExpenseTypeExternalIntegrationEnumEnum? ExpenseType { get; set; }
        public BudgetOriginExternalIntegrationEnumEnum? BudgetOrigin { get; set; }
        public bool? RegisteredInSIIF { get; set; }
    }

    public class DateExternalIntegration
    {
        public string DateUniqueIdentifier { get; set; }
        public DateTime? Value { get; set; }
        public int? OpeningEnvelopeIndex { get; set; }
    }

    public class LotExternalIntegration
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? LotNumber { get; set; }
        public decimal? BasePrice { get; set; }
        public decimal? BasePriceVAT { get; set; }
    }

    public class AuctionExternalIntegration
    {
        public DateTime? AuctionStartDateTime { get; set; }
        public DateTime? AuctionEndDateTime { get; set; }
        public DateTime? AuctionPublishParticipantsDateTime { get; set; }
    }

    public class InvitationConfigurationExternalIntegration
    {
        public bool? SuggestCompaniesByCategory { get; set; }
        public EntityList<InvitationExternalIntegration> Invitation { get; set; }
        public EntityList<CategoryExternalIntegration> InvitationCategories { get; set; }
    }

    public class InvitationExternalIntegration
    {
        public string InvitedPartyVAT { get; set; }
        public string InvitedPartyCountry { get; set; }
    }

    public class RequestAttestationDocExternalIntegration
    {
        public string Code { get; set; }
        public bool? DeliveredOnAward { get; set; }
        public EntityList<AttestationDateExternalIntegration> Dates { get; set; }
    }

    public class AttestationDateExternalIntegration
    {
        public int? Year { get; set; }
    }

    public class OtherDocumentExternalIntegration
    {
        public string Name { get; set; }
        public bool? DeliveredOnAward { get; set; }
    }

    public class ContractDocumentExternalIntegration
    {
        public string PaymentInfo { get; set; }
        public decimal? Value { get; set; }
        public bool? ChargeBidders { get; set; }
    }

    public class EvaluationExternalIntegration
    {
        public bool? DefineEvaluation { get; set; }
        public EvaluationConfigDefinitionTypeEnum? DefinitionType { get; set; }
        public EvaluationConfigMethodEnum? EvaluationMethod { get; set; }
        public bool? PublishEvaluationSystemToBidders { get; set; }
    }
}

namespace AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions
{
    using System.Collections.Generic;

    public class CreateProcedureBusinessTransactionInput
    {
        public string EProcurementProfileIdentifier { get; set; }
        public string ProcedureTeamIntegrationUniqueIdentifier { get; set; }
        public BuyerDossierDataExternalIntegration BuyerDossierData { get; set; }
        public ProcedureRequestDataExternalIntegration ProcedureRequestData { get; set; }
    }

    public class CreateProcedureBusinessTransactionOuput
    {
        public string PPI { get; set; }
    }

    public class GetProcurementContractsBusinessTransactionInput
    {
        public GetProcurementContractsObject GetProcurementContractsObject { get; set; }
    }

    public class GetProcurementContractsBusinessTransactionOuput
    {
        public ContractStateResponse ProcurementContracts { get; set; }
    }

    public class GetProcedureStateBusinessTransactionInput
    {
        public string Reference { get; set; }
        public ObjectTypeExternalIntegrationEnum? ObjectType { get; set; }
        public ObjectStatesEnum? State { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
    }

    public class GetProcedureStateBusinessTransactionOuput
    {
        public GetProcedureStateResponse ProcedureStateResponse { get; set; }
    }

    public class GetOffersBusinessTransactionInput
    {
        public string ProcedureRequestUniqueIdentifier { get; set; }
    }

    public class GetOffersBusinessTransactionOuput
    {
        public ProcedureRequestOfferData ProcedureRequestOfferDetail { get; set; }
    }

    public class GetOfferDetailBusinessTransactionInput
    {
        public string ReplyAnalysisUniqueIdentifier { get; set; }
    }

    public class GetOfferDetailBusinessTransactionOuput
    {
        public OfferExternalIntegration OfferDetail { get; set; }
    }

    public class GetAwardsBusinessTransactionInput
    {
        public GetAwardsObject GetAwardsObject { get; set; }
    }

    public class GetAwardsBusinessTransactionOuput
    {
        public EntityList<AwardsObjectResponse> AwardsObjectResponse { get; set; }
    }

    public class GetMessagesBusinessTransactionInput
    {
        public GetMessagesObject GetMessagesObject { get; set; }
    }

    public class GetMessagesBusinessTransactionOuput
    {
        public MessageExternalIntegrationResponse MessageExternalIntegrationResponse { get; set; }
    }

    public class GetProcedureInboxDetailsBusinessTransactionInput
    {
        public string ProcedureRequestUniqueIdentifier { get; set; }
    }

    public class GetProcedureInboxDetailsBusinessTransactionOuput
    {
        public string ProcedureReference { get; set; }
        public string BusinessOperation { get; set; }
        public string ProcedureType { get; set; }
        public EntityList<OpeningPhaseExternalIntegration> OpeningPhaseDetails { get; set; }
    }

    public class GetProcedureRequestInfoBusinessTransactionInput
    {
        public ProcedureRequestSearchObject ProcedureRequestSearchObject { get; set; }
    }

    public class GetProcedureRequestInfoBusinessTransactionOuput
    {
        public ProcedureRequestObjectResponse ProcedureRequestInfo { get; set; }
        public List<string> ErrorMessages { get; set; }
        public List<string> ErrorMessagesAdittional { get; set; }
    }

    public class GetProcedureRequestsInfoBusinessTransactionInput
    {
        public string CompanyPCICode { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? UntilDate { get; set; }
        public int? PageFrom { get; set; }
        public int? PageTo { get; set; }
    }

    public class GetProcedureRequestsInfoBusinessTransactionOuput
    {
        public ProceduresRequestsObjectResponse ProcedureRequestsInfo { get; set; }
        public List<string> ErrorMessages { get; set; }
        public List<string> ErrorMessagesAdittional { get; set; }
    }
}

namespace AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions
{
    public class DownloadDocumentBusinessTransactionInput
    {
        public string DocumentUniqueIdentifier { get; set; }
    }

    public class DownloadSignatureBusinessTransactionInput
    {
        public string SignatureUniqueIdentifier { get; set; }
    }

    public class DownloadSignatureBusinessTransactionOuput
    {
        public bool Success { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public long Length { get; set; }
    }

    public class DownloadDocumentBusinessTransactionOuput : DownloadSignatureBusinessTransactionOuput
    {
        public CustomList<string> Signatures { get; set; }
    }

    public class UploadDocumentBusinessTransactionInput
    {
        public string Reference { get; set; }
        public string FileName { get; set; }
        public string FileDescription { get; set; }
        public string FilePath { get; set; }
        public long? Length { get; set; }
        public UploadDocumentChoiceEnum UploadDocumentChoice { get; set; }
        public bool? IsPublic { get; set; }
        public bool? IsPaid { get; set; }
    }

    public class UploadDocumentBusinessTransactionOuput
    {
        public bool Success { get; set; }
        public string DocumentUniqueIdentifier { get; set; }
    }
}
