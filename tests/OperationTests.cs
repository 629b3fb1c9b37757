/*
 * Runs every Connect operation through Execute, with each platform call answered from the static
 * reply table of Stubs.Platform. A test registers its replies first, either as fixed ones with
 * Stubs.Platform.Register or through Reply, whose callback keeps the outgoing request in a local
 * such as sent. It then executes the operation by name and checks both directions of the mapping:
 * the captured request, and the output read with Response<T>. Replies must exist before Execute,
 * because Stubs.Platform.Answer looks the operation up at call time and throws
 * InvalidOperationException for a missing one. Registering a name again replaces its earlier
 * reply.
 */
using System;
using System.Linq;
using AlneDex.BLTemplate.Services.Contracts.Tendering;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
using AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions;
using AlneDex.Services.Community.Contracts.Companies;
using AlneDex.Services.Marketplace.Contracts.Common;
using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
using AlneDex.Services.Marketplace.Contracts.ProcedureProfile;
using AlneDex.Services.Marketplace.Contracts.References;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using AlneDex.Services.Marketplace.Contracts.TenderingSupport;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Common;
using Fenlalio.CommonLibrary.Services.Contracts.Documents;
using Fenlalio.CommonLibrary.Services.Contracts.Messages;
using Xunit;

namespace ConnectTests
{
    /// <summary>One test for each of the 13 operations, as the host calls them.</summary>
    public class OperationTests : ConnectTest
    {
        /// <summary>
        /// Passes a dossier, its procedure request and one questionnaire to CreateProcedure, then
        /// checks the single CreateBuyerDossierAndProcedureFromExternalIntegration request. The
        /// profile identifier CAT-1 must arrive as CatalogUniqueIdentifier, and the PPI-9 of the
        /// reply must come back as the output's PPI.
        /// </summary>
        [Fact]
        public void CreateProcedureSendsTheDossierWithItsProcedureAndReturnsThePPI()
        {
            // The asserts read this after Execute, so by then it must have been set through the
            // callback given to Reply; it is still null if the operation was never called.
            CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage sent = null;
            Reply<CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage>("CreateBuyerDossierAndProcedureFromExternalIntegration",
                new CreateBuyerDossierAndProcedureFromExternalIntegrationResponseMessage { Success = true, PPI = "PPI-9" }, request => sent = request);
            // One group line G1 holds one item line I1, so the asserts at the end check that a
            // nested line survives the mapping and that the line type is converted from
            // LineTypesEnum to LineTypesDataContract at both levels.
            var group = new LineQuestionExternalIntegration { LineType = LineTypesEnum.Group, Reference = "G1" };
            group.Lines.Add(new LineQuestionExternalIntegration { LineType = LineTypesEnum.Item, Reference = "I1" });
            var question = new QuestionExternalIntegration { QuestionType = QuestionTypeExternalIntegrationEnum.PriceList, Lines = new EntityList<LineQuestionExternalIntegration> { group } };

            // The duration type is given as Months on the input's dossier data and is expected as
            // DurationTypeLovDataContract.Months on the request's BuyerDossier.
            var result = Execute("CreateProcedure", new CreateProcedureBusinessTransactionInput
            {
                EProcurementProfileIdentifier = "CAT-1",
                BuyerDossierData = new BuyerDossierDataExternalIntegration
                {
                    Reference = "BD-1",
                    DurationType = DurationTypeExternalIntegrationEnum.Months,
                    SameAddressOfOperation = false,
                    Location = new LocationExternalIntegration { LocationCode = "L1" }
                },
                ProcedureRequestData = new ProcedureRequestDataExternalIntegration
                {
                    Name = "Roads",
                    Questionnaires = new EntityList<QuestionnaireExternalIntegration>
                    {
                        new QuestionnaireExternalIntegration { SobreNumber = 1, Questions = new EntityList<QuestionExternalIntegration> { question } }
                    }
                }
            });

            Assert.True(result.Success);
            Assert.Equal("PPI-9", Response<CreateProcedureBusinessTransactionOuput>(result).PPI);
            Assert.Equal("CAT-1", sent.CatalogUniqueIdentifier);
            Assert.Equal(DurationTypeLovDataContract.Months, sent.BuyerDossier.DurationType);
            // The reference BD-1 is given only in BuyerDossierData, since ProcedureRequestData
            // sets none, yet it is expected as the reference of the request's ProcedureRequest.
            Assert.Equal("BD-1", sent.ProcedureRequest.Reference);
            // The input location carries only the code L1, so the company code on the request has
            // to be filled from the test's Company.
            Assert.Equal(Company, sent.Location.CompanyCode);
            // Questions and their lines are read from NewEntities, so the parts of a new procedure
            // go out as new entities. The chain of Single calls also proves that exactly one
            // questionnaire, one question and one top line arrived.
            var line = sent.Questionnaires.Items.Single().Questions.NewEntities.Items.Single().Lines.NewEntities.Items.Single();
            Assert.Equal(LineTypesDataContract.Group, line.LineType);
            Assert.Equal(LineTypesDataContract.Item, line.Lines.NewEntities.Items.Single().LineType);
        }

        /// <summary>
        /// Two contracts come back with HasMoreEntities set. PC-1 fills nearly every nested part,
        /// while PC-2 has only an identifier and empty financial settings, so the mapping is
        /// checked both with content and with absent lists and flags.
        /// </summary>
        [Fact]
        public void GetContractsMapsTheCompanysContracts()
        {
            // The type is qualified with the BLTemplate namespace to name the request type of that
            // namespace's client, because both Tendering namespaces are imported.
            AlneDex.BLTemplate.Services.Contracts.Tendering.GetProcurementContractsConnectRequestMessage sent = null;
            var contracts = List(new GetProcurementContractConnectDataContract
            {
                Id = 77,
                UniqueIdentifier = "PC-1",
                TypeOfContract = ProcurementContractTypeDataContract.Works,
                DurationType = DurationTypeLovDataContract.Months,
                IsDirectAward = true,
                BaseState = ProcurementContractStateDataContract.Signed,
                AssociatedContracts = Cud(new AssociatedContractConnectUpdateDataContract { Reference = "PC-0" }),
                FinancialSettings = new FinancialSettingsConnectDataContract
                {
                    DefineWarranties = true,
                    ComplianceContractPercentage = 10m,
                    AmortizationPlan = new AmortizationPlanCUDListDataContract { ExistingEntities = List(new AmortizationPlanUpdateDataContract { PaymentId = 1, AmortizationValue = 5m }) }
                },
                AttestationDocuments = Cud(new AttestationDocumentConnectUpdateDataContract
                {
                    Code = "AT1",
                    ContractPhase = false,
                    Documents = Cud(new DocumentSimpleExternalIntegrationConnectUpdateDataContract { UniqueIdentifier = "D9", Name = "tax.pdf" })
                })
            }, new GetProcurementContractConnectDataContract { UniqueIdentifier = "PC-2", FinancialSettings = new FinancialSettingsConnectDataContract() });
            // HasMoreEntities on the reply list is what the output must report as
            // HasMoreInformation.
            contracts.HasMoreEntities = true;
            Reply<AlneDex.BLTemplate.Services.Contracts.Tendering.GetProcurementContractsConnectRequestMessage>("GetProcurementContractsConnect",
                new GetProcurementContractsConnectResponseMessage { ProcurementContracts = contracts }, request => sent = request);

            // The input names only the PPI and the page range, yet the request is expected to
            // carry the test's Company as CompanyCode.
            var result = Execute("GetContracts", new GetProcurementContractsBusinessTransactionInput
            {
                GetProcurementContractsObject = new GetProcurementContractsObject { PPI = "P1", PageFrom = 1, PageTo = 10 }
            });

            Assert.Equal(Company, sent.CompanyCode);
            Assert.Equal("P1", sent.PPI);
            var response = Response<GetProcurementContractsBusinessTransactionOuput>(result).ProcurementContracts;
            Assert.True(response.HasMoreInformation);
            // First() is expected to be PC-1, so the mapped list keeps the reply's order.
            var contract = response.ContractStateObjects.First();
            // Id 77 of the data contract becomes the contract's OrderNumber.
            Assert.Equal(77, contract.OrderNumber);
            Assert.True(contract.IsDirectAward);
            // PC-2 never set IsDirectAward and must read as false.
            Assert.False(response.ContractStateObjects.Single(other => other.UniqueIdentifier == "PC-2").IsDirectAward);
            Assert.Equal(ProcurementContractTypeEnum.Works, contract.TypeOfContract);
            Assert.Equal(DurationTypeLovEnum.Months, contract.DurationType);
            Assert.Equal(ObjectStatesEnum.Signed, contract.BaseState);
            Assert.Equal("PC-0", contract.AssociatedContracts.Single().Reference);
            Assert.Equal(10m, contract.FinancialSettings.ComplianceContractPercentage);
            // The amortization plan arrives as the ExistingEntities of a CUD list and becomes a
            // plain list holding one payment worth 5.
            Assert.Equal(5m, contract.FinancialSettings.AmortizationPlan.Single().AmortizationValue);
            var attestation = contract.AttestationDocuments.Single();
            // ContractPhase false on the attestation document is expected to give the Execution
            // phase.
            Assert.Equal(AttestationDocumentPhasesEnum.Execution, attestation.Phase);
            Assert.Equal("tax.pdf", attestation.Documents.Single().Name);
        }

        /// <summary>
        /// Resolves a dossier reference in two platform calls. GetPPIByBuyerDossierReference turns
        /// BD-REF into the PPI P1, and GetProcedureStatesByPPI is then asked for the states under
        /// that PPI.
        /// </summary>
        [Fact]
        public void GetProcedureStateByReferenceReturnsTheDossierWithItsChildren()
        {
            GetPPIByBuyerDossierReferenceRequestMessage byReference = null;
            GetProcedureStatesByPPIRequestMessage byPPI = null;
            Reply<GetPPIByBuyerDossierReferenceRequestMessage>("GetPPIByBuyerDossierReference",
                new GetPPIByBuyerDossierReferenceResponseMessage { QueryResult = new PPIDataContract { PPI = "P1" } }, request => byReference = request);
            // The reply lists the request PR1 before its dossier BD1. The single top-level object
            // and its one child therefore prove that the output is nested by
            // ParentUniqueIdentifier, not by list order. BaseState is an int here, cast from each
            // type's own state enum, and ObjectType 1 is expected to become ProcedureRequest.
            Reply<GetProcedureStatesByPPIRequestMessage>("GetProcedureStatesByPPI", new GetProcedureStatesByPPIResponseMessage
            {
                QueryResult = List(
                    new ProcedureStateDataContract { PPI = "P1", UniqueIdentifier = "PR1", ParentUniqueIdentifier = "BD1", ObjectType = 1, BaseState = (int)ProcedureRequestStateDataContract.Published },
                    new ProcedureStateDataContract { PPI = "P1", UniqueIdentifier = "BD1", ObjectType = 0, BaseState = (int)BuyerDossierStateDataContract.Active })
            }, request => byPPI = request);

            var result = Execute("GetProcedureState", new GetProcedureStateBusinessTransactionInput { Reference = "BD-REF" });

            Assert.Equal("BD-REF", byReference.Reference);
            // The first request carries the test's Company as LoggedCompanyCode next to the
            // reference.
            Assert.Equal(Company, byReference.LoggedCompanyCode);
            // The PPI from the first reply is sent on as the only entry of PPIs.
            Assert.Equal(new[] { "P1" }, byPPI.PPIs);
            var dossier = Response<GetProcedureStateBusinessTransactionOuput>(result).ProcedureStateResponse.ProcedureStateObjects.Single();
            Assert.Equal(ObjectStatesEnum.Active, dossier.BaseState);
            var child = dossier.Childs.Single();
            Assert.Equal(ObjectTypeExternalIntegrationEnum.ProcedureRequest, child.ObjectType);
            Assert.Equal(ObjectStatesEnum.Published, child.BaseState);
        }

        /// <summary>
        /// Reads both the first offers of a procedure request and the offers of its negotiation
        /// rounds from one GetOffersForExternalIntegration reply.
        /// </summary>
        [Fact]
        public void GetOffersMapsTheOffersAndNegotiationRounds()
        {
            GetOffersForExternalIntegrationRequestMessage sent = null;
            Reply<GetOffersForExternalIntegrationRequestMessage>("GetOffersForExternalIntegration", new GetOffersForExternalIntegrationResponseMessage
            {
                ConnectProcedureRequestData = new ConnectProcedureRequestOfferDataDataContract
                {
                    Offers = Cud(new ConnectOfferExternalIntegrationUpdateDataContract
                    {
                        Reference = "OF-1",
                        TotalValueVAT = 12.3m,
                        OfferType = OfferTypesDataContract.Variant,
                        CompanyGroupForReply = Cud(new ConnectCompanyGroupDataUpdateDataContract { CompanyName = "Lead Co", IsLeader = true })
                    }),
                    NegotiationOffers = Cud(new ConnectNegotiationOfferUpdateDataContract
                    {
                        RoundNumber = 2,
                        Offers = Cud(new ConnectOfferExternalIntegrationUpdateDataContract { Reference = "OF-2" })
                    })
                }
            }, request => sent = request);

            var result = Execute("GetOffers", new GetOffersBusinessTransactionInput { ProcedureRequestUniqueIdentifier = "PR-1" });

            Assert.Equal("PR-1", sent.ProcedureRequestUniqueIdentifier);
            var offers = Response<GetOffersBusinessTransactionOuput>(result).ProcedureRequestOfferDetail;
            var offer = offers.Offers.Single();
            // TotalValueVAT 12.3 of the data contract is expected as the offer's TotalValue.
            Assert.Equal(12.3m, offer.TotalValue);
            Assert.Equal(OfferTypesEnum.Variant, offer.OfferType);
            // The company group stays a list, and the leader is found in it through IsLeader.
            Assert.Equal("Lead Co", offer.CompanyGroupForReply.Single(company => company.IsLeader == true).CompanyName);
            // Round 2 carries its own offer OF-2 under NegotiationOffers, apart from the first
            // offers read above.
            var round = offers.NegotiationOffers.Single();
            Assert.Equal(2, round.RoundNumber);
            Assert.Equal("OF-2", round.NegotiationOffers.Single().Reference);
        }

        /// <summary>
        /// Registers a fixed reply, since no request field is checked. GetOfferDetail then runs
        /// twice: once on a full offer, and once, after the reply is replaced, on an offer whose
        /// envelope list is empty.
        /// </summary>
        [Fact]
        public void GetOfferDetailMapsEnvelopesAndQuestionnaires()
        {
            // The sub-line is built first so the group line G1 can hold it as an existing entity;
            // the asserts then walk both levels.
            var subLine = new DataSheetLineToIntegrateUpdateDataContract { LineType = LineTypesDataContract.Item, Reference = "I1" };
            var line = new DataSheetLineToIntegrateUpdateDataContract
            {
                LineType = LineTypesDataContract.Group,
                Reference = "G1",
                Lines = new DataSheetLineToIntegrateCUDListDataContract { ExistingEntities = List(subLine) }
            };
            Stubs.Platform.Register("GetOfferDetailForExternalIntegration", new GetOfferDetailForExternalIntegrationResponseMessage
            {
                Success = true,
                Offer = new ConnectOfferExternalIntegrationDataContract
                {
                    Reference = "OF-1",
                    PhaseLabel = "Phase 1",
                    Envelopes = Cud(new ConnectOfferEnvelopeExternalIntegrationUpdateDataContract
                    {
                        EnvelopeId = 3,
                        Attachments = Cud(new DocumentSimpleExternalIntegrationConnectUpdateDataContract { UniqueIdentifier = "A1", Name = "a.pdf" })
                    }),
                    Questionnaires = Cud(new DataSheetQuestionnaireToIntegrateUpdateDataContract
                    {
                        SobreDescription = "Technical",
                        Questions = new DataSheetQuestionToIntegrateCUDListDataContract
                        {
                            ExistingEntities = List(new DataSheetQuestionToIntegrateUpdateDataContract
                            {
                                QuestionType = BusinessItemPimTypeDataContract.PriceList,
                                PriceListScreenConfiguration = "Simple",
                                Answer = "yes",
                                Lines = new DataSheetLineToIntegrateCUDListDataContract { ExistingEntities = List(line) }
                            })
                        }
                    })
                }
            });

            var result = Execute("GetOfferDetail", new GetOfferDetailBusinessTransactionInput { ReplyAnalysisUniqueIdentifier = "RA-1" });

            Assert.True(result.Success);
            var offer = Response<GetOfferDetailBusinessTransactionOuput>(result).OfferDetail;
            Assert.Equal("Phase 1", offer.PhaseLabel);
            Assert.Equal("a.pdf", offer.Envelopes.Single().Attachments.Single().Name);
            var questionnaire = offer.Questionnaires.Single();
            Assert.Equal("Technical", questionnaire.SobreDescription);
            var question = questionnaire.Questions.Single();
            Assert.Equal("yes", question.Answer);
            // The screen configuration travels as the string Simple and must come out as
            // PriceListScreenConfigurationTypesEnum.Simple.
            Assert.Equal(PriceListScreenConfigurationTypesEnum.Simple, question.PriceListScreenConfiguration);
            Assert.Equal(LineTypesEnum.Group, question.Lines.Single().LineType);
            Assert.Equal("I1", question.Lines.Single().Lines.Single().Reference);

            // Registering the same operation again replaces the first reply in Stubs.Platform, so
            // the second Execute sees OF-2.
            Stubs.Platform.Register("GetOfferDetailForExternalIntegration", new GetOfferDetailForExternalIntegrationResponseMessage
            {
                Success = true,
                Offer = new ConnectOfferExternalIntegrationDataContract { Reference = "OF-2", Envelopes = new CUDListDataContract<ConnectOfferEnvelopeExternalIntegrationUpdateDataContract>() }
            });
            // An empty envelope list must map to an empty collection; Assert.Empty also fails on
            // null.
            Assert.Empty(Response<GetOfferDetailBusinessTransactionOuput>(Execute("GetOfferDetail", new GetOfferDetailBusinessTransactionInput { ReplyAnalysisUniqueIdentifier = "RA-2" })).OfferDetail.Envelopes);
        }

        /// <summary>
        /// AW-7 carries a jury, a lot with one line, attachments and final reports, while AW-8 has
        /// only empty jury and lot lists. The award mapping is thus checked both with and without
        /// content.
        /// </summary>
        [Fact]
        public void GetAwardsMapsJuryLotsLinesAndDocuments()
        {
            GetAwardsConnectRequestMessage sent = null;
            Reply<GetAwardsConnectRequestMessage>("GetAwardsConnect", new GetAwardsConnectResponseMessage
            {
                Success = true,
                GetAwardsConnect = List(new GetAwardConnectDataContract
                {
                    AwardUniqueIdentifier = "AW-7",
                    AwardState = AwardStateDataContract.Approved,
                    GetAwardConnectJuryObjects = Cud(new GetAwardConnectJuryObjectUpdateDataContract { Role = "President", Name = "Ana" }),
                    GetAwardConnectLotObjects = Cud(new GetAwardConnectLotObjectUpdateDataContract
                    {
                        Name = "Lot 1",
                        GetAwardConnectLotLineObjects = Cud(new GetAwardConnectLotLineObjectUpdateDataContract { Rank = 1, ReplyOperator = "Good Food", AwardItemResult = AwardItemResultDataContract.Awarded })
                    }),
                    Attachments = Cud(new DocumentSimpleExternalIntegrationConnectUpdateDataContract { UniqueIdentifier = "DOC-1", Name = "decision.pdf" }),
                    FinalReports = Cud(new DocumentSimpleExternalIntegrationConnectUpdateDataContract { UniqueIdentifier = "DOC-2", Name = "final.pdf" })
                }, new GetAwardConnectDataContract
                {
                    AwardUniqueIdentifier = "AW-8",
                    GetAwardConnectJuryObjects = new CUDListDataContract<GetAwardConnectJuryObjectUpdateDataContract>(),
                    GetAwardConnectLotObjects = new CUDListDataContract<GetAwardConnectLotObjectUpdateDataContract>()
                })
            }, request => sent = request);

            // Paging is given as 1 to 10, and PageTo is expected unchanged on the request.
            var result = Execute("GetAwards", new GetAwardsBusinessTransactionInput { GetAwardsObject = new GetAwardsObject { BuyerDossierPPI = "P1", PageFrom = 1, PageTo = 10 } });

            Assert.Equal("P1", sent.BuyerDossierPPI);
            Assert.Equal(10, sent.PageTo);
            var awards = Response<GetAwardsBusinessTransactionOuput>(result).AwardsObjectResponse;
            // First() is expected to be AW-7, so the awards keep the reply's order.
            var award = awards.First();
            Assert.Equal(AwardStateEnumEnum.Approved, award.AwardState);
            Assert.Equal("Ana", award.JuryObjects.Single().Name);
            var line = award.LotObjects.Single().LotLineObjects.Single();
            Assert.Equal("Good Food", line.ReplyOperator);
            Assert.Equal(AwardItemResultEnum.Awarded, line.AwardItemResult);
            // The award's Attachments come out as InternalDocuments, and its FinalReports as the
            // documents of FinalReport.
            Assert.Equal("DOC-1", award.InternalDocuments.Single().UniqueIdentifier);
            Assert.Equal("final.pdf", award.FinalReport.Documents.Single().Name);
            // No preliminary report was given, and the output leaves PreliminaryReport null rather
            // than giving an empty report.
            Assert.Null(award.PreliminaryReport);
            // The empty CUD lists of AW-8 must give empty collections, not null.
            Assert.Empty(awards.Single(other => other.AwardUniqueIdentifier == "AW-8").JuryObjects);
            Assert.Empty(awards.Single(other => other.AwardUniqueIdentifier == "AW-8").LotObjects);
        }

        /// <summary>
        /// Checks a paged call and a call without page bounds against the same registered reply.
        /// The reply stays in the table between the two Execute calls.
        /// </summary>
        [Fact]
        public void GetMessagesMapsTheProceduresMessages()
        {
            GetMessagesConnectRequestMessage sent = null;
            var messages = List(new GetMessageConnectDataContract
            {
                Subject = "Clarification 1",
                MessageState = MessageStateDataContract.Read,
                MessageType = MessageTypeDataContract.Notification,
                ToRecipients = Cud(new MessageRecipientConnectUpdateDataContract { Recipient = "buyer@example.org" }),
                Attachments = Cud(new DocumentSimpleExternalIntegrationConnectUpdateDataContract { UniqueIdentifier = "M1", Name = "m.pdf" })
            });
            messages.HasMoreEntities = true;
            Reply<GetMessagesConnectRequestMessage>("GetMessagesConnect", new GetMessagesConnectResponseMessage { GetMessagesConnect = messages }, request => sent = request);

            var result = Execute("GetMessages", new GetMessagesBusinessTransactionInput
            {
                GetMessagesObject = new GetMessagesObject { ProcedureReference = "PR-1", MessageType = MessageTypesExternalIntegrationEnum.Notification, PageFrom = 1, PageTo = 20 }
            });

            // The input's MessageTypesExternalIntegrationEnum.Notification is expected as
            // MessageTypeDataContract.Notification on the request.
            Assert.Equal(MessageTypeDataContract.Notification, sent.MessageType);
            Assert.Equal(20, sent.PageTo);
            var response = Response<GetMessagesBusinessTransactionOuput>(result).MessageExternalIntegrationResponse;
            Assert.True(response.HasMoreInformation);
            var message = response.MessageExternalIntegrationObjects.Single();
            // The platform's Read state maps to MessageStatesExternalIntegrationEnum.Read.
            Assert.Equal(MessageStatesExternalIntegrationEnum.Read, message.MessageState);
            Assert.Equal("buyer@example.org", message.ToRecipients.Single().Recipient);
            Assert.Equal("m.pdf", message.Attachments.Single().Name);
            // The reply set no signatures, yet the output must hold an empty list rather than
            // null.
            Assert.Empty(message.Signatures);

            // Without PageFrom and PageTo, the operation must still reach the platform and return
            // the one message. The request is captured again but not checked here.
            var unpaged = Execute("GetMessages", new GetMessagesBusinessTransactionInput { GetMessagesObject = new GetMessagesObject { ProcedureReference = "PR-1" } });
            Assert.Single(Response<GetMessagesBusinessTransactionOuput>(unpaged).MessageExternalIntegrationResponse.MessageExternalIntegrationObjects);
        }

        /// <summary>
        /// The output joins three parts of one reply. The envelope with Id 8 and ReplyIdentifier R1
        /// takes OF-1 from the reply analysis whose ReplyUniqueIdentifier is R1, and it takes the
        /// legal name stored under key 8 in CompaniesByInbox.
        /// </summary>
        [Fact]
        public void GetProcedureDetailsMapsTheOpenedInbox()
        {
            Stubs.Platform.Register("GetProcedureInboxDetailsForExternalIntegration", new GetProcedureInboxDetailsForExternalIntegrationResponseMessage
            {
                Success = true,
                ProcedureReference = "PR-1",
                OpeningPhases = List(new OpeningPhaseDataContract
                {
                    Label = "x#Technical_Offer",
                    IsVisible = true,
                    BaseState = OpeningPhaseStateDataContract.Opened,
                    InboxEnvelopes = Cud(new InboxEnvelopeConnectUpdateDataContract { Id = 8, ReplyIdentifier = "R1", AcceptanceState = InboxEnvelopeAcceptanceStateDataContract.Accepted })
                }),
                Replies = List(new ReplyAnalysisDataContract { ReplyUniqueIdentifier = "R1", Reference = "OF-1" }),
                CompaniesByInbox = new System.Collections.Generic.Dictionary<long, CompanyRefDataContract> { { 8, new CompanyRefDataContract { LegalName = "Supplier SA" } } }
            });

            var result = Execute("GetProcedureDetails", new GetProcedureInboxDetailsBusinessTransactionInput { ProcedureRequestUniqueIdentifier = "PR-1" });

            Assert.True(result.Success);
            var response = Response<GetProcedureInboxDetailsBusinessTransactionOuput>(result);
            Assert.Equal("PR-1", response.ProcedureReference);
            var envelope = response.OpeningPhaseDetails.Single().InboxEnvelopes.Single();
            // Accepted on the data contract maps to InboxEnvelopeAcceptanceStateEnum.Accepted.
            Assert.Equal(InboxEnvelopeAcceptanceStateEnum.Accepted, envelope.AcceptanceState);
            Assert.Equal("OF-1", envelope.OfferReference);
            Assert.Equal("Supplier SA", envelope.SupplierCompanyLegalName);
        }

        /// <summary>
        /// Chains three platform calls for the dossier BD1. First comes the procedure profile
        /// instance, answered with the test's Company as its CompanyCode. Then comes
        /// GetProcedureRequestConnect, and finally GetProcedureQuestionItemList for the procedure
        /// found.
        /// </summary>
        [Fact]
        public void GetProcedureRequestInfoReturnsTheRequestWithItsQuestionnaire()
        {
            GetProcedureQuestionItemListRequestMessage questionnaireRequest = null;
            Stubs.Platform.Register("GetProcedureProfileInstanceByDossierUniqueIdentifier",
                new GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage { QueryResult = new ProcedureProfileInstanceDataContract { CompanyCode = Company } });
            Stubs.Platform.Register("GetProcedureRequestConnect", new GetProcedureRequestConnectResponseMessage
            {
                Success = true,
                ExecutionCode = 3,
                ProcedureRequestInfo = List(new ProcedureRequestConnectDataContract
                {
                    ConnectProcedure = new ConnectProcedureDataContract
                    {
                        Id = 4,
                        ReqCode = "RQ-4",
                        CategoryTypeCode = "G",
                        SIIFItems = Cud(
                            new SIIFIntegrationItemUpdateDataContract { Code = "S1", ItemType = ItemTypeEnumDataContract.CDP },
                            new SIIFIntegrationItemUpdateDataContract { Code = "S2", ItemType = ItemTypeEnumDataContract.AVF })
                    }
                })
            });
            // Only the questionnaire request is captured, because its fields come from the
            // previous reply rather than from the input.
            Reply<GetProcedureQuestionItemListRequestMessage>("GetProcedureQuestionItemList", new GetProcedureQuestionItemListResponseMessage
            {
                QuestionnaireList = List(new QuestionItemsDataContract
                {
                    Description = "Items",
                    QuestionItemConnect = Cud(new ProcedureQuestionItemConnectUpdateDataContract { CategoryCode = "K1", Quantity = 2m })
                })
            }, request => questionnaireRequest = request);

            var result = Execute("GetProcedureRequestInfo", new GetProcedureRequestInfoBusinessTransactionInput
            {
                ProcedureRequestSearchObject = new ProcedureRequestSearchObject { ProcedureId = "BD1" }
            });

            Assert.True(result.Success);
            // ProcedureId 4 and CategoryTypeCode G are taken from ConnectProcedure in the
            // GetProcedureRequestConnect reply, whereas the input's ProcedureId was the string
            // BD1.
            Assert.Equal(4, questionnaireRequest.ProcedureId);
            Assert.Equal("G", questionnaireRequest.CategoryTypeCode);
            var info = Response<GetProcedureRequestInfoBusinessTransactionOuput>(result).ProcedureRequestInfo;
            // ExecutionCode 3 of the platform reply is passed through unchanged.
            Assert.Equal(3, info.ExecutionCode);
            var procedure = info.ProcedureRequestList.Single();
            // The SIIF items arrive in one list and are split by ItemType. S1, marked CDP, goes to
            // SIIFItemsCDP, and S2, marked AVF, goes to SIIFItemsAVF.
            Assert.Equal("S1", procedure.SIIFItemsCDP.Single().Code);
            Assert.Equal("S2", procedure.SIIFItemsAVF.Single().Code);
            Assert.Equal("K1", procedure.Questionnaire.Single().QuestionItemConnect.Single().CategoryCode);
        }

        /// <summary>
        /// Lists a company's procedure requests by PCI code, filling the questionnaire of the
        /// listed request from a fixed GetProcedureQuestionItemList reply whose item list is empty.
        /// </summary>
        [Fact]
        public void GetProceduresRequestsListReturnsTheCompanysRequests()
        {
            GetListOfProceduresRequestsConnectRequestMessage sent = null;
            // Registered so that a lookup of the company code by PCI code on this path finds an
            // answer, which is the test's Company; an unregistered operation would make Answer
            // throw.
            Stubs.Platform.Register("GetCompanyCodeByPCICode", new GetCompanyCodeByPCICodeResponseMessage { QueryResult = new CompanyCodeDataContract { Code = Company } });
            var requests = List(new GetProceduresRequestsByCompanyCodeQueryResultSetDataContract { ProcedureRequestId = 4, Code = "X-1", Description = "Roads", CategoryTypeCode = "G" });
            requests.HasMoreEntities = true;
            Reply<GetListOfProceduresRequestsConnectRequestMessage>("GetListOfProceduresRequestsConnect", new GetListOfProceduresRequestsConnectResponseMessage
            {
                Success = true,
                ExecutionMessage = "done",
                Company = new CompanyRefDataContract { LegalName = "Buyer", VAT = "V1", PCICode = "PCI-1" },
                ProceduresRequestsList = requests
            }, request => sent = request);
            Stubs.Platform.Register("GetProcedureQuestionItemList", new GetProcedureQuestionItemListResponseMessage
            {
                QuestionnaireList = List(new QuestionItemsDataContract { Description = "Items", QuestionItemConnect = Cud<ProcedureQuestionItemConnectUpdateDataContract>() })
            });

            // The page range 2 to 3 and the until date must pass straight to the request, with the
            // until date becoming EndCreationDate.
            var result = Execute("GetProceduresRequestsList", new GetProcedureRequestsInfoBusinessTransactionInput
            {
                CompanyPCICode = "PCI-1",
                FromDate = new DateTime(2026, 1, 1),
                UntilDate = new DateTime(2026, 6, 30),
                PageFrom = 2,
                PageTo = 3
            });

            Assert.True(result.Success);
            Assert.Equal("PCI-1", sent.CompanyPCICode);
            Assert.Equal(new DateTime(2026, 6, 30), sent.EndCreationDate);
            Assert.Equal(2, sent.PageFrom);
            Assert.Equal(3, sent.PageTo);
            var info = Response<GetProcedureRequestsInfoBusinessTransactionOuput>(result).ProcedureRequestsInfo;
            // HasMoreEntities on the returned rows becomes HasMoreInformation, and the reply's
            // ExecutionMessage passes through.
            Assert.True(info.HasMoreInformation);
            Assert.Equal("done", info.ExecutionMessage);
            var procedure = info.ProcedureRequestsList.Single();
            // The row's Description becomes ProcedureDescription. The company name and PCI code
            // come from the reply's Company, which is given once for the whole reply rather than
            // per row.
            Assert.Equal("Roads", procedure.ProcedureDescription);
            Assert.Equal("Buyer", procedure.CompanyName);
            Assert.Equal("PCI-1", procedure.CompanyPCI);
            Assert.Equal("Items", procedure.Questionnaire.Single().Description);
        }

        /// <summary>
        /// The reply grants access and names the stored file. FileLength 1234 is expected as
        /// Length, and the signature identifiers are passed on as Signatures.
        /// </summary>
        [Fact]
        public void DownloadDocumentReturnsTheFileAndItsSignatures()
        {
            GetDocumentFilePathExternalIntegrationRequestMessage sent = null;
            Reply<GetDocumentFilePathExternalIntegrationRequestMessage>("GetDocumentFilePathExternalIntegration", new GetDocumentFilePathExternalIntegrationResponseMessage
            {
                HasAccess = true,
                FilePath = "/files/d1",
                FileName = "d1.pdf",
                FileLength = 1234,
                Signatures = List("SIG-1")
            }, request => sent = request);

            var result = Execute("DownloadDocument", new DownloadDocumentBusinessTransactionInput { DocumentUniqueIdentifier = "D1" });

            // Both the result of Execute and the output carry a Success flag, and each is checked.
            Assert.True(result.Success);
            Assert.Equal("D1", sent.DocumentUniqueIdentifier);
            var response = Response<DownloadDocumentBusinessTransactionOuput>(result);
            Assert.True(response.Success);
            Assert.Equal("/files/d1", response.FilePath);
            Assert.Equal(1234, response.Length);
            Assert.Equal(new[] { "SIG-1" }, response.Signatures);
        }

        /// <summary>
        /// Takes the same path as the document download, but for one signature. The file name
        /// s1.p7s and FileLength 99 come back as FileName and Length.
        /// </summary>
        [Fact]
        public void DownloadSignatureReturnsTheSignatureFile()
        {
            GetSignatureFilePathExternalIntegrationRequestMessage sent = null;
            Reply<GetSignatureFilePathExternalIntegrationRequestMessage>("GetSignatureFilePathExternalIntegration", new GetSignatureFilePathExternalIntegrationResponseMessage
            {
                HasAccess = true,
                FilePath = "/files/s1",
                FileName = "s1.p7s",
                FileLength = 99
            }, request => sent = request);

            var result = Execute("DownloadSignature", new DownloadSignatureBusinessTransactionInput { SignatureUniqueIdentifier = "S1" });

            Assert.True(result.Success);
            Assert.Equal("S1", sent.SignatureUniqueIdentifier);
            var response = Response<DownloadSignatureBusinessTransactionOuput>(result);
            Assert.True(response.Success);
            Assert.Equal("s1.p7s", response.FileName);
            Assert.Equal(99, response.Length);
        }

        /// <summary>
        /// The upload input maps onto the request under other names: Reference becomes
        /// ProcedureReference, FilePath becomes FileId, Length becomes Size, and the Contract
        /// choice becomes the Contract upload type. The identifier NEW-1 from the reply is returned
        /// as DocumentUniqueIdentifier.
        /// </summary>
        [Fact]
        public void UploadDocumentSendsTheFileAndReturnsItsIdentifier()
        {
            UploadDocumentExternalIntegrationRequestMessage sent = null;
            Reply<UploadDocumentExternalIntegrationRequestMessage>("UploadDocumentExternalIntegration",
                new UploadDocumentExternalIntegrationResponseMessage { Success = true, DocumentUniqueIdentifier = "NEW-1" }, request => sent = request);

            var result = Execute("UploadDocument", new UploadDocumentBusinessTransactionInput
            {
                Reference = "PR-1",
                FileName = "f.pdf",
                FilePath = "/in/f.pdf",
                Length = 10,
                UploadDocumentChoice = UploadDocumentChoiceEnum.Contract,
                IsPublic = true
            });

            Assert.True(result.Success);
            Assert.Equal("NEW-1", Response<UploadDocumentBusinessTransactionOuput>(result).DocumentUniqueIdentifier);
            Assert.Equal("PR-1", sent.ProcedureReference);
            Assert.Equal("/in/f.pdf", sent.FileId);
            Assert.Equal(10, sent.Size);
            Assert.Equal(DocumentUploadTypeExternalIntegrationDataContract.Contract, sent.DocumentUploadType);
        }
    }
}
