/*
 * Turns a list of procurement-contract data contracts into an EntityList of ContractStateObject
 * models for the Connect integration, producing one output item per input item in the same order.
 * For each contract, most scalar fields are copied as they are. Enum values are converted either
 * by member name between the data-contract enum and the integration enum, or through
 * LovHelper.TransformEnum. Nested collections (associated contracts, company groups, questionnaire
 * questions and lines, document lists, bank data, amortization plan, attestation documents) are
 * rebuilt as integration entity types, and some of that work goes to
 * TransformCompanyGroupForReply, TransformDocumentSimple, GetAllLines and
 * ProcurementContractTransformer.TransformAdditionalContractLocations.
 */
using System;
using System.Collections.Generic;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using Fenlalio.CommonLibrary.Helpers;
using AlneDex.Services.Marketplace.Contracts.TenderingSupport;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Services.Contracts.Common;
using AlneDex.ExternalIntegration.Entities.Connect;

namespace ExternalIntegration.ConnectModule.v1
{
	public static partial class ConnectMapper
	{
		/// <summary>
		/// Builds a new list and reads the input once, front to back. An empty input gives an empty
		/// EntityList, and a null input throws at the foreach, so callers must pass a list. No
		/// state is kept between items: each ContractStateObject is built from its source item
		/// alone.
		/// </summary>
		public static EntityList<ContractStateObject> TransformProcurementContracts (List<GetProcurementContractConnectDataContract> contracts)
		{
			// Result collection that is returned at the end. Items are appended in the same order
			// the input enumerates them.
			var procurementModelList = new EntityList<ContractStateObject> ();
			foreach (var item in contracts) {
				// A fresh target object per source item, so no data can leak from one contract
				// into the next.
				var connectModel = new ContractStateObject ();
				// FinancialSettings, ContractAttachments and ContractSupplierBankInformation are
				// created here because code further down assigns into or adds to them. Removing
				// any of these lines would make those later steps dereference whatever the
				// constructor left there.
				connectModel.FinancialSettings = new FinancialSettingsForGetProcurementContractExternalIntegration ();
				connectModel.ContractAttachments = new EntityList<DocumentSimpleExternalIntegration> ();
				connectModel.ContractSupplierBankInformation = new EntityList<ContractSupplierBankInformationExternalIntegration>();

				connectModel.UniqueIdentifier = item.UniqueIdentifier;
				connectModel.AssociatedToOtherContract = item.AssociatedToOtherContract;
				connectModel.Duration = item.Duration;
				// Duration type and association purpose go through LovHelper.TransformEnum into
				// the integration enums, not through the by-name Enum.Parse pattern used for
				// TypeOfContract and BaseState.
				connectModel.DurationType = LovHelper.TransformEnum<DurationTypeLovEnum> (item.DurationType);
				connectModel.AssociationPurpose = LovHelper.TransformEnum<AssociationPurposeTypeExternalIntegrationEnum>(item.AssociationPurpose);

				// Only AssociatedContracts itself is null-checked. Once it is present,
				// ExistingEntities and Items are read directly, so both must be non-null. Each
				// entry contributes only its Reference.
				if (item.AssociatedContracts != null) {
					foreach (var associatedContract in item.AssociatedContracts.ExistingEntities.Items) {
						connectModel.AssociatedContracts.Add (new AssociatedContractsSimpleExternalIntegration {
							Reference = associatedContract.Reference
						});
					}
				}

				connectModel.Liquidation = item.Liquidation;
				connectModel.LiquidationStartDate = item.LiquidationStartDate;
				connectModel.LiquidationEndDate = item.LiquidationEndDate;
				connectModel.EnvironmentObligation = item.EnvironmentObligation;
				connectModel.EnvironmentObligationStartDate = item.EnvironmentObligationStartDate;
				connectModel.EnvironmentObligationEndDate = item.EnvironmentObligationEndDate;
				connectModel.PostConsumptionObligation = item.PostConsumptionObligation;
				connectModel.PostConsumptionObligationStartDate = item.PostConsumptionObligationStartDate;
				connectModel.PostConsumptionObligationEndDate = item.PostConsumptionObligationEndDate;
				connectModel.Reversion = item.Reversion;
				connectModel.ReversionStartDate = item.ReversionStartDate;
				connectModel.ReversionEndDate = item.ReversionEndDate;
				connectModel.ContractVersion = item.ContractVersion;
				connectModel.ContractState = item.ContractState;
				connectModel.ContractStateDate = item.ContractStateDate;
				connectModel.ContractDescription = item.ContractDescription;
				connectModel.BuyerDossierTypeOfContract = item.BuyerDossierTypeOfContract;
				connectModel.CreationDate = item.CreationDate;
				connectModel.ContractReference = item.ContractReference;
				// Converts by member name: Enum.GetName gives the name of the data-contract value,
				// and Enum.Parse finds the member of the same name in ProcurementContractTypeEnum.
				// A value with no name in the source enum makes GetName return null, and a name
				// the target enum lacks makes Parse throw, so the two enums must keep matching
				// member names. When TypeOfContract has no value, the target keeps its default.
				if (item.TypeOfContract.HasValue) {
					connectModel.TypeOfContract = (ProcurementContractTypeEnum)Enum.Parse (typeof(ProcurementContractTypeEnum), Enum.GetName (typeof(ProcurementContractTypeDataContract), item.TypeOfContract));
				}
				connectModel.ContractStart = item.ContractStart;
				connectModel.ContractEnd = item.ContractEnd;
				connectModel.EProcurementProfile = item.EProcurementProfile;
				connectModel.LegalFramework = item.LegalFramework;
				connectModel.Operation = item.Operation;
				connectModel.OperationReference = item.OperationReference;
				connectModel.BuyerDossierReference = item.BuyerDossierReference;
				connectModel.ProposalReference = item.ProposalReference;
				connectModel.ReplyAsCompaniesGroup = item.ReplyAsCompaniesGroup;
				// The source Id becomes OrderNumber.
				connectModel.OrderNumber = item.Id;
				connectModel.SentToSupplierDate = item.SentToSupplierDate;

				// Always assigned, even when the source has no company groups, so consumers get an
				// empty list rather than a missing one. All three levels (the group,
				// ExistingEntities, Items) are checked before the loop, which is stricter than the
				// checks on the other collections.
				connectModel.CompanyGroupForReply = new EntityList<CompanyGroupDataExternalIntegration> ();
				if (item.CompanyGroupForReply != null && item.CompanyGroupForReply.ExistingEntities != null && item.CompanyGroupForReply.ExistingEntities.Items != null) {
					foreach (var groupCompany in item.CompanyGroupForReply.ExistingEntities.Items) {
						connectModel.CompanyGroupForReply.Add (TransformCompanyGroupForReply (groupCompany));
					}
				}
				connectModel.DeliveryOptions = item.DeliveryOptions;
				connectModel.DeliveryStart = item.DeliveryStart;
				connectModel.DeliveryEnd = item.DeliveryEnd;
				connectModel.RenewableContract = item.RenewableContract;
				connectModel.RenewalDate = item.RenewalDate;
				connectModel.BreakableContract = item.BreakableContract;
				connectModel.MainSiteConditions = item.MainSiteConditions;
				connectModel.WarrantiesManagedBySupplier = item.WarrantiesManagedBySupplier;
				connectModel.InvoicesRegisteredBySupplier = item.InvoicesRegisteredBySupplier;
				connectModel.RegistrationAuthorizationNeeded = item.RegistrationAuthorizationNeeded;
				connectModel.PaymentMethod = item.PaymentMethod;
				connectModel.InvoicePaymentDeadline = item.InvoicePaymentDeadline;
				connectModel.ContractValue = item.ContractValue;
				connectModel.ContractValueVAT = item.ContractValueVAT;
				connectModel.InitialContractValue = item.InitialContractValue;

				connectModel.ContractingCompanyCommercialName = item.ContractingCompanyCommercialName;
				connectModel.ContractingCompanyLegalName = item.ContractingCompanyLegalName;
				connectModel.ContractingCompanyVAT = item.ContractingCompanyVAT;
				connectModel.SupplierCompanyCommercialName = item.SupplierCompanyCommercialName;
				connectModel.SupplierCompanyLegalName = item.SupplierCompanyLegalName;
				connectModel.SupplierCompanyVAT = item.SupplierCompanyVAT;

				// LocationObject is always created. If the source has no LocationObjectConnect,
				// the object stays empty with default fields instead of null.
				connectModel.LocationObject = new LocationObject ();
				if (item.LocationObjectConnect != null) {
					connectModel.LocationObject.ContractLocation = item.LocationObjectConnect.ContractLocation;
					connectModel.LocationObject.ContractCountry = item.LocationObjectConnect.ContractCountry;
					connectModel.LocationObject.ContractStateCity = item.LocationObjectConnect.ContractStateCity;
					connectModel.LocationObject.ContractProvince = item.LocationObjectConnect.ContractProvince;
					connectModel.LocationObject.ContractAddress = item.LocationObjectConnect.ContractAddress;
					connectModel.LocationObject.ContractZipCode = item.LocationObjectConnect.ContractZipCode;
				}

				// The questionnaire is built only when both the source questionnaire and its
				// Questions are present; otherwise the target's Questionnaire is not assigned
				// here. Questions.ExistingEntities.Items is then read without further checks.
				if (item.Questionnaire != null && item.Questionnaire.Questions != null) {
					connectModel.Questionnaire = new QuestionnaireExternalIntegration ();
					connectModel.Questionnaire.Questions = new EntityList<QuestionExternalIntegration> ();
					foreach (var question in item.Questionnaire.Questions.ExistingEntities.Items) {
						var questionExternalIntegrationModel = new QuestionExternalIntegration ();
						// The question type is converted by name from
						// BusinessItemPimTypeDataContract to QuestionTypeExternalIntegrationEnum.
						// The same rule as for TypeOfContract applies: unmatched names throw and
						// abort the whole transformation.
						questionExternalIntegrationModel.QuestionType = (QuestionTypeExternalIntegrationEnum)Enum.Parse (typeof(QuestionTypeExternalIntegrationEnum), Enum.GetName (typeof(BusinessItemPimTypeDataContract), question.QuestionType));
						// The price-list configuration comes in as a string and is parsed as an
						// enum member name with the case-sensitive Enum.Parse overload. Null or
						// empty leaves the target at its default, and any other text that names no
						// member throws.
						if (!string.IsNullOrEmpty (question.PriceListScreenConfiguration)) {
							questionExternalIntegrationModel.PriceListScreenConfiguration = (PriceListScreenConfigurationTypesEnum)Enum.Parse (typeof(PriceListScreenConfigurationTypesEnum), question.PriceListScreenConfiguration);
						}
						questionExternalIntegrationModel.QuestionContent = question.QuestionContent;
						questionExternalIntegrationModel.IsMandatoryQuestion = question.IsMandatoryQuestion;
						questionExternalIntegrationModel.AllLinesAreMandatory = question.AllLinesAreMandatory;
						questionExternalIntegrationModel.CountsToProposalTotalValue = question.CountsToProposalTotalValue;
						questionExternalIntegrationModel.RequiresEvidence = question.RequiresEvidence;
						questionExternalIntegrationModel.SingleLineAnswer = question.SingleLineAnswer;
						questionExternalIntegrationModel.Answer = question.Answer;
						questionExternalIntegrationModel.LotNumber = question.LotNumber;
						questionExternalIntegrationModel.AnswerMaxLength = question.AnswerMaxLength;
						questionExternalIntegrationModel.HelpText = question.HelpText;
						questionExternalIntegrationModel.DefineSpecificCategory = question.DefineSpecificCategory;
						questionExternalIntegrationModel.AddExtraSpecification = question.AddExtraSpecification;

						// extraLines starts empty. When the question has lines, GetAllLines
						// receives that list plus the source lines and its return value replaces
						// the list. A question without Lines therefore still gets an empty,
						// non-null Lines collection.
						var extraLines = new EntityList<LineQuestionExternalIntegration> ();
						if (question.Lines != null) {
							extraLines = GetAllLines (extraLines,question.Lines.ExistingEntities.Items);
						}
						questionExternalIntegrationModel.Lines = extraLines;
						connectModel.Questionnaire.Questions.Add (questionExternalIntegrationModel);
					}
				}

				// Execution, contract and minute documents share one pattern. The target list is
				// always created, then filled through TransformDocumentSimple only when the source
				// collection exists. ExistingEntities and Items are assumed non-null once the
				// collection is present.
				connectModel.ExecutionDocuments = new EntityList<DocumentSimpleExternalIntegration> ();
				if (item.ExecutionDocuments != null) {
					foreach (var document in item.ExecutionDocuments.ExistingEntities.Items) {
						connectModel.ExecutionDocuments.Add (TransformDocumentSimple (document));
					}
				}

				connectModel.ContractDocuments = new EntityList<DocumentSimpleExternalIntegration> ();
				if (item.ContractDocuments != null) {
					foreach (var document in item.ContractDocuments.ExistingEntities.Items) {
						connectModel.ContractDocuments.Add (TransformDocumentSimple (document));
					}
				}

				connectModel.MinuteDocuments = new EntityList<DocumentSimpleExternalIntegration> ();
				if (item.MinuteDocuments != null) {
					foreach (var document in item.MinuteDocuments.ExistingEntities.Items) {
						connectModel.MinuteDocuments.Add (TransformDocumentSimple (document));
					}
				}

				connectModel.DefineDeadlineForContractMinuteAceptance = item.DefineDeadlineForContractMinuteAceptance;
				connectModel.DueDateForContractMinuteAcceptance = item.DueDateForContractMinuteAcceptance;
				// A null IsDirectAward is mapped as false.
				connectModel.IsDirectAward = item.IsDirectAward.GetValueOrDefault();
				// BaseState is converted by member name from ProcurementContractStateDataContract
				// to ObjectStatesEnum, under the same matching-name rule as TypeOfContract. With
				// no value, the target keeps its default.
				if (item.BaseState.HasValue) {
					connectModel.BaseState = (ObjectStatesEnum)Enum.Parse (typeof(ObjectStatesEnum), Enum.GetName (typeof(ProcurementContractStateDataContract), item.BaseState));
				}

                // Each bank entry is copied into the list created at the top. Null CompanyName,
                // BankName and AccountNumber become empty strings, so the output never carries
                // nulls in those three fields.
                if (item.ContractSupplierBankInformation != null)
                {
                    // AccountType is converted with a direct cast, not by name, so it depends on
                    // the underlying numeric values of the two types lining up.
                    foreach (var bankData in item.ContractSupplierBankInformation.ExistingEntities.Items)
                    {
                        connectModel.ContractSupplierBankInformation.Add(new ContractSupplierBankInformationExternalIntegration()
                        {
                            CompanyName = bankData.CompanyName != null ? bankData.CompanyName : "",
                            BankName = bankData.BankName != null ? bankData.BankName : "",
                            AccountType = (BankAccountTypeExternalIntegrationEnum?)bankData.AccountType,
                            AccountNumber = bankData.AccountNumber != null ? bankData.AccountNumber : "",
                        });
                    }
                }
			

				//FINANCIAL SETTINGS
				connectModel.FinancialSettings.DefinePaymentPlan = item.FinancialSettings.DefinePaymentPlan;
				// item.FinancialSettings is read without a null check from here to the end of the
				// warranty block, so every source contract must carry financial settings.
				connectModel.FinancialSettings.DefineAdvancedPayments = item.FinancialSettings.DefineAdvancedPayments;
				connectModel.FinancialSettings.AdvancedPaymentPercentage = item.FinancialSettings.AdvancedPaymentPercentage;
				connectModel.FinancialSettings.ValueOfAdvancedPayment = item.FinancialSettings.ValueOfAdvancedPayment;
				connectModel.FinancialSettings.AdvancedPaymentIndependentProperty = item.FinancialSettings.AdvancedPaymentIndependentProperty;

				// Amortization plans are copied only when the source plan and its ExistingEntities
				// are present. Entries are added to the target's existing AmortizationPlan
				// collection, which this method does not create.
				if (item.FinancialSettings.AmortizationPlan != null && item.FinancialSettings.AmortizationPlan.ExistingEntities != null) {
					foreach (var amortizationPlan in item.FinancialSettings.AmortizationPlan.ExistingEntities.Items) {
						connectModel.FinancialSettings.AmortizationPlan.Add (new AmortizationPlanExternalIntegration (){
							PaymentId = amortizationPlan.PaymentId,
							AmortizationValue = amortizationPlan.AmortizationValue,
							PaymentPlanValue = amortizationPlan.PaymentPlanValue,
							ExpectedTotalValue = amortizationPlan.ExpectedTotalValue,
							ExpectedInvoiceIssueDate = amortizationPlan.ExpectedInvoiceIssueDate,
							AmortizationUpdateValue = amortizationPlan.AmortizationUpdateValue,
							PaymentPlanUpdateValue = amortizationPlan.PaymentPlanUpdateValue,
						});
					}
				}

				connectModel.FinancialSettings.PaymentConditionPaymentMethod = item.FinancialSettings.PaymentConditionPaymentMethod;
				connectModel.FinancialSettings.PaymentConditionInvoicePaymentDeadline = item.FinancialSettings.PaymentConditionInvoicePaymentDeadline;
				connectModel.FinancialSettings.FiduciaryEntityDescription = item.FinancialSettings.FiduciaryEntityDescription;
				connectModel.FinancialSettings.FiduciaryEntityAccountNumber = item.FinancialSettings.FiduciaryEntityAccountNumber;
				connectModel.FinancialSettings.FiduciaryEntityNIT = item.FinancialSettings.FiduciaryEntityNIT;
				// The fiduciary attachment is recreated only when the source has one, and only its
				// Name and UniqueIdentifier are carried over.
				if (item.FinancialSettings.FiduciaryEntityAttachment != null) {
					connectModel.FinancialSettings.FiduciaryEntityAttachment = new DocumentSimpleExternalIntegration ();
					connectModel.FinancialSettings.FiduciaryEntityAttachment.Name = item.FinancialSettings.FiduciaryEntityAttachment.Name;
					connectModel.FinancialSettings.FiduciaryEntityAttachment.UniqueIdentifier = item.FinancialSettings.FiduciaryEntityAttachment.UniqueIdentifier;
				}

				// DefineWarranties is copied first because the next condition reads it from the
				// target rather than from the source.
				connectModel.FinancialSettings.DefineWarranties = item.FinancialSettings.DefineWarranties;

				// All seriousness, compliance and civil-liability fields are copied only when
				// DefineWarranties is exactly true. For example, if DefineWarranties is null or
				// false while the source still holds a ComplianceContractPercentage, that
				// percentage is dropped and the target keeps its default.
				if (connectModel.FinancialSettings.DefineWarranties.HasValue && connectModel.FinancialSettings.DefineWarranties.Value) {
					connectModel.FinancialSettings.SeriousnessOfTheOffer = item.FinancialSettings.SeriousnessOfTheOffer;
					connectModel.FinancialSettings.SeriousnessPercentageValueOfTheContractCheck = item.FinancialSettings.SeriousnessPercentageValueOfTheContractCheck;
					connectModel.FinancialSettings.SeriousnessPercentageValueOfTheContract = item.FinancialSettings.SeriousnessPercentageValueOfTheContract;

					connectModel.FinancialSettings.Compliance = item.FinancialSettings.Compliance;
					connectModel.FinancialSettings.ComplianceInvestmentAdvancePayment = item.FinancialSettings.ComplianceInvestmentAdvancePayment;
					connectModel.FinancialSettings.ComplianceInvestmentPercentage = item.FinancialSettings.ComplianceInvestmentPercentage;
					connectModel.FinancialSettings.ComplianceInvestmentStartDate = item.FinancialSettings.ComplianceInvestmentStartDate;
					connectModel.FinancialSettings.ComplianceInvestmentEndDate = item.FinancialSettings.ComplianceInvestmentEndDate;

					connectModel.FinancialSettings.ComplianceRepaymentOfAdvancePayment = item.FinancialSettings.ComplianceRepaymentOfAdvancePayment;
					connectModel.FinancialSettings.ComplianceRepaymentOfAdvancePaymentPercentage = item.FinancialSettings.ComplianceRepaymentOfAdvancePaymentPercentage;
					connectModel.FinancialSettings.ComplianceRepaymentOfAdvancePaymentStartDate = item.FinancialSettings.ComplianceRepaymentOfAdvancePaymentStartDate;
					connectModel.FinancialSettings.ComplianceRepaymentOfAdvancePaymentEndDate = item.FinancialSettings.ComplianceRepaymentOfAdvancePaymentEndDate;

					connectModel.FinancialSettings.ComplianceContract = item.FinancialSettings.ComplianceContract;
					connectModel.FinancialSettings.ComplianceContractPercentage = item.FinancialSettings.ComplianceContractPercentage;
					connectModel.FinancialSettings.ComplianceContractStartDate = item.FinancialSettings.ComplianceContractStartDate;
					connectModel.FinancialSettings.ComplianceContractEndDate = item.FinancialSettings.ComplianceContractEndDate;

					connectModel.FinancialSettings.ComplianceWagesPayment = item.FinancialSettings.ComplianceWagesPayment;
					connectModel.FinancialSettings.ComplianceWagesPaymentPercentage = item.FinancialSettings.ComplianceWagesPaymentPercentage;
					connectModel.FinancialSettings.ComplianceWagesPaymentStartDate = item.FinancialSettings.ComplianceWagesPaymentStartDate;
					connectModel.FinancialSettings.ComplianceWagesPaymentEndDate = item.FinancialSettings.ComplianceWagesPaymentEndDate;

					connectModel.FinancialSettings.ComplianceStabilityAndQualityOfWorks = item.FinancialSettings.ComplianceStabilityAndQualityOfWorks;
					connectModel.FinancialSettings.ComplianceStabilityAndQualityOfWorksPercentage = item.FinancialSettings.ComplianceStabilityAndQualityOfWorksPercentage;
					connectModel.FinancialSettings.ComplianceStabilityAndQualityOfWorksStartDate = item.FinancialSettings.ComplianceStabilityAndQualityOfWorksStartDate;
					connectModel.FinancialSettings.ComplianceStabilityAndQualityOfWorksEndDate = item.FinancialSettings.ComplianceStabilityAndQualityOfWorksEndDate;

					connectModel.FinancialSettings.ComplianceQualityOfService = item.FinancialSettings.ComplianceQualityOfService;
					connectModel.FinancialSettings.ComplianceQualityOfServicePercentage = item.FinancialSettings.ComplianceQualityOfServicePercentage;
					connectModel.FinancialSettings.ComplianceQualityOfServiceStartDate = item.FinancialSettings.ComplianceQualityOfServiceStartDate;
					connectModel.FinancialSettings.ComplianceQualityOfServiceEndDate = item.FinancialSettings.ComplianceQualityOfServiceEndDate;

					connectModel.FinancialSettings.ComplianceQualityAndProperWorking = item.FinancialSettings.ComplianceQualityAndProperWorking;
					connectModel.FinancialSettings.ComplianceQualityAndProperWorkingPercentage = item.FinancialSettings.ComplianceQualityAndProperWorkingPercentage;
					connectModel.FinancialSettings.ComplianceQualityAndProperWorkingStartDate = item.FinancialSettings.ComplianceQualityAndProperWorkingStartDate;
					connectModel.FinancialSettings.ComplianceQualityAndProperWorkingEndDate = item.FinancialSettings.ComplianceQualityAndProperWorkingEndDate;

					connectModel.FinancialSettings.ComplianceOther = item.FinancialSettings.ComplianceOther;
					connectModel.FinancialSettings.ComplianceOtherPercentage = item.FinancialSettings.ComplianceOtherPercentage;
					connectModel.FinancialSettings.ComplianceOtherStartDate = item.FinancialSettings.ComplianceOtherStartDate;
					connectModel.FinancialSettings.ComplianceOtherEndDate = item.FinancialSettings.ComplianceOtherEndDate;
					connectModel.FinancialSettings.ComplianceOtherDescription = item.FinancialSettings.ComplianceOtherDescription;

					connectModel.FinancialSettings.ExtraContractualCivilLiability = item.FinancialSettings.ExtraContractualCivilLiability;
					connectModel.FinancialSettings.ExtraContractualCivilLiabilityWarrantyValueCheck = item.FinancialSettings.ExtraContractualCivilLiabilityWarrantyValueCheck;
					connectModel.FinancialSettings.ExtraContractualCivilLiabilityWarrantyValue = item.FinancialSettings.ExtraContractualCivilLiabilityWarrantyValue;
				}

				connectModel.ContractCommentsGroupOfCompanies = item.ContractCommentsGroupOfCompanies;
				connectModel.ContractCommentsAddedBy = item.ContractCommentsAddedBy;
				connectModel.ContractCommentsAddedOn = item.ContractCommentsAddedOn;
				connectModel.ContractCommentsInternalComments = item.ContractCommentsInternalComments;
				// Attachments go into the list created at the start of the item. Only Name and
				// UniqueIdentifier are kept from each source attachment.
				if (item.ContractAttachments != null) {
					foreach (var contractAttachment in item.ContractAttachments.ExistingEntities.Items) {
						connectModel.ContractAttachments.Add (new DocumentSimpleExternalIntegration(){
							Name = contractAttachment.Name,
							UniqueIdentifier = contractAttachment.UniqueIdentifier
						});
					}
				}
				// Execution documents are added to the target's own ContractExecutionDocuments
				// collection, which this method does not create. UniqueIdentifier, Description,
				// FileName and UploadBy are copied from each entry.
				if (item.ContractExecutionDocuments != null) {
					foreach (var document in item.ContractExecutionDocuments.ExistingEntities.Items) {
						connectModel.ContractExecutionDocuments.Add (new ContractExecutionDocumentExternalIntegration () {
							UniqueIdentifier = document.UniqueIdentifier,
							Description = document.Description,
							FileName = document.FileName,
							UploadBy = document.UploadBy
						});
					}
				}

				// Additional locations are passed whole to ProcurementContractTransformer, and its
				// result replaces the target's collection.
				connectModel.AdditionalContractLocations = ProcurementContractTransformer.TransformAdditionalContractLocations (item.AdditionalContractLocations);
				// The source's ExpenseType feeds the target's BudgetSettingsExpenseType through
				// LovHelper, and BudgetOrigin is converted the same way.
				connectModel.BudgetSettingsExpenseType = LovHelper.TransformEnum<ExpenseTypeExternalIntegrationEnumEnum> (item.ExpenseType);
				connectModel.BudgetOrigin = LovHelper.TransformEnum<BudgetOriginExternalIntegrationEnumEnum> (item.BudgetOrigin);
				connectModel.CompanyRegisterInSIIF = item.CompanyRegisterInSIIF;

				// Attestation documents are read only when both the collection and
				// ExistingEntities are present. Items is then enumerated directly.
				if (item.AttestationDocuments != null && item.AttestationDocuments.ExistingEntities != null) {
					foreach (var attestationDocument in item.AttestationDocuments.ExistingEntities.Items) {
						var attestationDocumentTransform = new AttestationDocumentsExternalIntegration ();
						attestationDocumentTransform.Code = attestationDocument.Code;
						attestationDocumentTransform.Name = attestationDocument.Name;
						// The boolean ContractPhase selects one of two phases: true gives
						// Contract, and false gives Execution.
						attestationDocumentTransform.Phase = attestationDocument.ContractPhase ? AttestationDocumentPhasesEnum.Contract : AttestationDocumentPhasesEnum.Execution;

						// Nested documents are added to the new object's Documents collection,
						// which is not created here. Each nested document keeps only its Name and
						// UniqueIdentifier.
						if (attestationDocument.Documents != null) {
							foreach (var document in attestationDocument.Documents.ExistingEntities.Items) {
								attestationDocumentTransform.Documents.Add (new DocumentSimpleExternalIntegration (){
									Name = document.Name,
									UniqueIdentifier = document.UniqueIdentifier
								});
							}
						}
						// The attestation entry is attached to the contract only after its
						// documents have been gathered.
						connectModel.AttestationDocuments.Add (attestationDocumentTransform);
					}
				}

				// Appended only once every mapping step for the item has finished, so an exception
				// in any step leaves that contract out and stops the loop.
				procurementModelList.Add (connectModel);
			}
			// Returns the list filled above, one entry per input contract and in input order.
			return procurementModelList;
		}
	}
}
