/*
 * Converts a marketplace offer data contract into the integration entity. Scalar fields are copied
 * directly, and enum fields are translated by member name between the contract and entity enum
 * types. Nested data is rebuilt in three passes: questionnaires with their questions and lines,
 * then envelopes, then the companies answering as a group. Line items, envelopes and company
 * groups are each converted by the helpers GetAllLines, TransformEnvelope and
 * TransformCompanyGroupForReply.
 */
using AlneDex.Services.Marketplace.Contracts.TenderingSupport;
using System.Collections.Generic;
using Fenlalio.CommonLibrary.Entities;
using AlneDex.ExternalIntegration.Entities.Connect;

namespace ExternalIntegration.ConnectModule.v1
{
    public static partial class ConnectMapper
    {
        /// <summary>
        /// Maps a marketplace bid contract to the integration entity. offerContract must not be null; null
        /// sub-collections leave Questionnaires unset and produce no envelopes or consortium
        /// companies.
        /// </summary>
        public static OfferExternalIntegration TransformOfferDetail(ConnectOfferExternalIntegrationDataContract offerContract)
        {
            OfferExternalIntegration offerExtInt = new OfferExternalIntegration();
            offerExtInt.UniqueIdentifier = offerContract.UniqueIdentifier;
            offerExtInt.Reference = offerContract.Reference;
            offerExtInt.SubmitDate = offerContract.SubmitDate;
            offerExtInt.IsOpen = offerContract.IsOpen;
            offerExtInt.LegalName = offerContract.LegalName;
            offerExtInt.PhaseLabel = offerContract.PhaseLabel;
            offerExtInt.CommercialName = offerContract.CommercialName;
            // The entity's TotalValue takes the VAT-bearing total from the contract, not a net
            // amount.
            offerExtInt.TotalValue = offerContract.TotalValueVAT;
            offerExtInt.VAT = offerContract.VAT;
            offerExtInt.Address = offerContract.Address;

            if (offerContract.OfferType != null)
            {
                // The enum value is converted by name. GetName gives the contract member's name,
                // and Parse looks up that same name in OfferTypesEnum, so both enums must share
                // member names or Parse throws. When OfferType is null the entity keeps its
                // default OfferType.
                offerExtInt.OfferType = (OfferTypesEnum)System.Enum.Parse(typeof(OfferTypesEnum), System.Enum.GetName(typeof(OfferTypesDataContract), offerContract.OfferType.Value));
            }

            offerExtInt.CounterProposal = offerContract.CounterProposal;
            offerExtInt.ExternalProposal = offerContract.ExternalProposal;

            QuestionnaireExternalIntegration quesExtInt;
            QuestionExternalIntegration quesExt;
            EntityList<LineQuestionExternalIntegration> lstLineItems;
            // The Questionnaires list is created only when at least one questionnaire item exists,
            // so an empty or missing container leaves the property as the constructor set it.
            if (offerContract.Questionnaires != null && offerContract.Questionnaires.ExistingEntities != null && !offerContract.Questionnaires.ExistingEntities.Items.IsNullOrEmpty())
            {
                offerExtInt.Questionnaires = new EntityList<QuestionnaireExternalIntegration>();
                foreach (DataSheetQuestionnaireToIntegrateUpdateDataContract itemQuestionnaire in offerContract.Questionnaires.ExistingEntities.Items)
                {
                    // Every questionnaire gets its own Questions list, even when the contract
                    // carries no questions, so consumers see an empty list rather than a missing
                    // one.
                    quesExtInt = new QuestionnaireExternalIntegration();
                    quesExtInt.Questions = new EntityList<QuestionExternalIntegration>();
                    quesExtInt.SobreDescription = itemQuestionnaire.SobreDescription;
                    quesExtInt.SobreNumber = itemQuestionnaire.SobreNumber;
                    if (itemQuestionnaire.Questions != null)
                    {
                        foreach (DataSheetQuestionToIntegrateUpdateDataContract item in itemQuestionnaire.Questions.ExistingEntities.Items)
                        {
                            quesExt = new QuestionExternalIntegration();
                            // QuestionType is translated by name from
                            // BusinessItemPimTypeDataContract. A value with no named member makes
                            // GetName return null, and Parse then throws, which aborts the whole
                            // mapping.
                            quesExt.QuestionType = (QuestionTypeExternalIntegrationEnum)System.Enum.Parse(typeof(QuestionTypeExternalIntegrationEnum), System.Enum.GetName(typeof(BusinessItemPimTypeDataContract), item.QuestionType));

                            // PriceListScreenConfiguration arrives as text and is parsed
                            // case-sensitively into the enum. Null or empty text leaves the
                            // entity's default, and text naming no member throws.
                            if (!string.IsNullOrEmpty(item.PriceListScreenConfiguration))
                            {
                                quesExt.PriceListScreenConfiguration = (PriceListScreenConfigurationTypesEnum)System.Enum.Parse(typeof(PriceListScreenConfigurationTypesEnum), item.PriceListScreenConfiguration);
                            }

                            quesExt.QuestionContent = item.QuestionContent;
                            quesExt.IsMandatoryQuestion = item.IsMandatoryQuestion;
                            quesExt.AllLinesAreMandatory = item.AllLinesAreMandatory;
                            quesExt.CountsToProposalTotalValue = item.CountsToProposalTotalValue;
                            quesExt.RequiresEvidence = item.RequiresEvidence;
                            quesExt.SingleLineAnswer = item.SingleLineAnswer;
                            quesExt.Answer = item.Answer;
                            quesExt.LotNumber = item.LotNumber;
                            quesExt.AnswerMaxLength = item.AnswerMaxLength;
                            quesExt.HelpText = item.HelpText;
                            quesExt.DefineSpecificCategory = item.DefineSpecificCategory;
                            quesExt.AddExtraSpecification = item.AddExtraSpecification;
                            // A fresh list is assigned before the null check, so Lines is never
                            // null even when the question has no line items.
                            lstLineItems = new EntityList<LineQuestionExternalIntegration>();
                            if (item.Lines != null)
                            {
                                // GetAllLines receives the empty list together with the source
                                // items, and its return value replaces lstLineItems.
                                lstLineItems = GetAllLines(lstLineItems, item.Lines.ExistingEntities.Items);
                            }
                            quesExt.Lines = lstLineItems;

                            quesExtInt.Questions.Add(quesExt);
                        }
                    }
                    offerExtInt.Questionnaires.Add(quesExtInt);
                }
            }

            // A container without ExistingEntities yields no envelopes. The loop adds to Envelopes,
            // which relies on the entity's constructor having created that list.
            if (offerContract.Envelopes != null && offerContract.Envelopes.ExistingEntities != null && offerContract.Envelopes.ExistingEntities.Count > 0)
            {
                foreach (ConnectOfferEnvelopeExternalIntegrationUpdateDataContract item in offerContract.Envelopes.ExistingEntities.Items)
                {
                    // Envelopes are converted one by one in source order and appended to the
                    // entity's existing list.
                    offerExtInt.Envelopes.Add(TransformEnvelope(item));
                }

            }

            offerExtInt.ReplyAsCompaniesGroup = offerContract.ReplyAsCompaniesGroup;
            // CompanyGroupForReply is always a new, non-null list, even when ReplyAsCompaniesGroup
            // is false or no groups are supplied. Questionnaires, by contrast, is created only
            // when items exist.
            offerExtInt.CompanyGroupForReply = new EntityList<CompanyGroupDataExternalIntegration>();
            // This guard checks that Items is not null instead of checking a count, so an empty
            // Items collection simply adds nothing.
            if (offerContract.CompanyGroupForReply != null && offerContract.CompanyGroupForReply.ExistingEntities != null && offerContract.CompanyGroupForReply.ExistingEntities.Items != null)
            {
                foreach (ConnectCompanyGroupDataUpdateDataContract item in offerContract.CompanyGroupForReply.ExistingEntities.Items)
                {
                    offerExtInt.CompanyGroupForReply.Add(TransformCompanyGroupForReply(item));
                }
            }

            return offerExtInt;
        }


    }
}
