/*
 * Tests that drive named Connect operations through Execute, with platform replies registered by
 * operation name on Stubs.Platform. Some tests also capture the request each stubbed call received
 * through Reply. Each test registers replies only for the platform operations its path reaches,
 * executes one or more operations, and then checks Success, the error fields and the mapped
 * response object. A later registration under the same name replaces the earlier one, so one test
 * can walk through several branches in turn. The private helpers at the end build state rows,
 * failure cases and procedure inputs, and read denial messages from either of two output types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlneDex.BLTemplate.Services.Contracts.Tendering;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
using AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions;
using AlneDex.Services.Community.Contracts.Companies;
using AlneDex.Services.Community.Contracts.Users;
using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
using AlneDex.Services.Marketplace.Contracts.ProcedureProfile;
using AlneDex.Services.Marketplace.Contracts.References;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using ExternalIntegration.InterfaceModule;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Services.Contracts.Common;
using Fenlalio.CommonLibrary.Services.Contracts.Documents;
using Fenlalio.Translator.Sentences;
using Xunit;

namespace ConnectTests
{
    /// <summary>The rules, branches and error paths that the operations rest on.</summary>
    public class RuleTests : ConnectTest
    {
        /// <summary>
        /// A fixed date is used for every date input, so the results never depend on the clock.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 5, 1);

        [Fact]
        public void AnUnknownOperationNameIsRejected()
        {
            // An operation name that is not known surfaces as a thrown ArgumentException, not as a
            // failed result.
            Assert.Throws<ArgumentException>(() => Execute("GetEverything", new GetOffersBusinessTransactionInput()));
        }

        [Fact]
        public void TheRequestsListIsOnlyForTheCallersCompanyUnlessTheUserMaySeeAll()
        {
            // No tendering reply is registered: a call to the tendering service would throw.
            var list = new GetProcedureRequestsInfoBusinessTransactionInput { CompanyPCICode = "PCI-2", FromDate = Day, UntilDate = Day };

            // An empty user code is denied before the company check, and the only message is the
            // user-code one.
            Assert.Equal(new[] { MarketplaceSentences.ExternalIntegrationMessages.UserCodeCannotBeNullOrEmpty_DefaultValue },
                Denied(Execute("GetProceduresRequestsList", list, user: "")));
            // With a user present but an empty company code, the company-code message is the only
            // error.
            Assert.Equal(new[] { MarketplaceSentences.ExternalIntegrationMessages.CompanyCodeCannotBeNullOrEmpty_DefaultValue },
                Denied(Execute("GetProceduresRequestsList", list, company: "")));

            // PCI-2 resolves to company C2, which is not the caller's company, so access then
            // depends on the user's HasAccessToAllProcedures flag.
            Stubs.Platform.Register("GetCompanyCodeByPCICode", new GetCompanyCodeByPCICodeResponseMessage { QueryResult = new CompanyCodeDataContract { Code = "C2" } });
            // A user without all-procedures access, asking for another company's list, gets the
            // advanced-permissions denial.
            Stubs.Platform.Register("GetUserByUserCode", new GetUserByUserCodeResponseMessage { QueryResult = new UserDataContract { HasAccessToAllProcedures = false } });
            Assert.Equal(new[] { MarketplaceSentences.ExternalIntegrationMessages.UserDoesNotHaveAdvancedPermissions_DefaultValue },
                Denied(Execute("GetProceduresRequestsList", list)));

            // An empty request list from the platform still counts as success once access is
            // granted.
            Stubs.Platform.Register("GetListOfProceduresRequestsConnect", new GetListOfProceduresRequestsConnectResponseMessage { Success = true, ProceduresRequestsList = List<GetProceduresRequestsByCompanyCodeQueryResultSetDataContract>() });
            // The same mismatched company is now allowed, because the re-registered user may see
            // all procedures.
            Stubs.Platform.Register("GetUserByUserCode", new GetUserByUserCodeResponseMessage { QueryResult = new UserDataContract { HasAccessToAllProcedures = true } });
            Assert.True(Execute("GetProceduresRequestsList", list).Success);

            // The PCI code's company matches whatever its case; the user is then not asked for.
            Stubs.Platform.Register("GetUserByUserCode", null);
            // "c1" is accepted as the caller's company, and the null user reply registered just
            // above shows that no user lookup is made on this path.
            Stubs.Platform.Register("GetCompanyCodeByPCICode", new GetCompanyCodeByPCICodeResponseMessage { QueryResult = new CompanyCodeDataContract { Code = "c1" } });
            Assert.True(Execute("GetProceduresRequestsList", list).Success);
        }

        [Fact]
        public void ARequestOfADossierOwnedByAnotherCompanyIsDenied()
        {
            // Dossier BD2's profile instance belongs to C2, so ownership fails for the caller.
            Stubs.Platform.Register("GetProcedureProfileInstanceByDossierUniqueIdentifier",
                new GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage { QueryResult = new ProcedureProfileInstanceDataContract { CompanyCode = "C2" } });
            // A default user contract does not grant access to all procedures, so the other
            // company's dossier stays denied.
            Stubs.Platform.Register("GetUserByUserCode", new GetUserByUserCodeResponseMessage { QueryResult = new UserDataContract() });

            var result = Execute("GetProcedureRequestInfo", new GetProcedureRequestInfoBusinessTransactionInput
            {
                ProcedureRequestSearchObject = new ProcedureRequestSearchObject { ProcedureId = "BD2" }
            });

            // The denial names the advanced-permissions message and leaves ProcedureRequestInfo
            // null, so no request data leaks out.
            Assert.Equal(new[] { MarketplaceSentences.ExternalIntegrationMessages.UserDoesNotHaveAdvancedPermissions_DefaultValue }, Denied(result));
            Assert.Null(Response<GetProcedureRequestInfoBusinessTransactionOuput>(result).ProcedureRequestInfo);
        }

        [Fact]
        public void StatesAreNestedUnderTheirParentAtAnyDepthOneDossierTreePerPPI()
        {
            // Captures the states request so the test can check which PPI codes were forwarded
            // from the first lookup.
            GetProcedureStatesByPPIRequestMessage sent = null;
            var ppis = List(new PPIDataContract { PPI = "P1" }, new PPIDataContract { PPI = "P2" });
            ppis.HasMoreEntities = true;
            Stubs.Platform.Register("GetPPIByLastUpdateDate", new GetPPIByLastUpdateDateResponseMessage { QueryResult = ppis });
            // Rows come in a shuffled order, and some rows should not appear in the tree. AW9's
            // parent "MISSING" does not exist. PR0 has no parent but is not a dossier. PR2 names
            // BD1, but under PPI P2, where there is no BD1.
            Reply<GetProcedureStatesByPPIRequestMessage>("GetProcedureStatesByPPI", new GetProcedureStatesByPPIResponseMessage
            {
                QueryResult = List(
                    State("P2", "PR2", "BD1", ObjectTypeExternalIntegrationEnum.ProcedureRequest),
                    State("P1", "C1", "AW1", ObjectTypeExternalIntegrationEnum.ProcurementContract),
                    State("P1", "AW1", "PR1", ObjectTypeExternalIntegrationEnum.Award),
                    State("P1", "AW9", "MISSING", ObjectTypeExternalIntegrationEnum.Award),
                    State("P1", "PR1", "BD1", ObjectTypeExternalIntegrationEnum.ProcedureRequest),
                    State("P1", "PR0", null, ObjectTypeExternalIntegrationEnum.ProcedureRequest),
                    State("P1", "BD1", null, ObjectTypeExternalIntegrationEnum.BuyerDossier),
                    State("P2", "BD2", null, ObjectTypeExternalIntegrationEnum.BuyerDossier))
            }, request => sent = request);

            var response = Response<GetProcedureStateBusinessTransactionOuput>(
                Execute("GetProcedureState", new GetProcedureStateBusinessTransactionInput { DateFrom = Day })).ProcedureStateResponse;

            // The PPI codes are sent in the order the PPI lookup returned them.
            Assert.Equal(new[] { "P1", "P2" }, sent.PPIs);
            Assert.True(response.HasMoreInformation);
            // Only BuyerDossier rows become roots, BD1 then BD2. PR0 also has a null parent, yet
            // it is not a root.
            Assert.Equal(new[] { "BD1", "BD2" }, response.ProcedureStateObjects.Select(o => o.UniqueIdentifier));
            // BD1 gets exactly one child, PR1. PR2 is not attached even though it names BD1,
            // because a parent is matched only within the same PPI.
            var procedureRequest = response.ProcedureStateObjects[0].Childs.Single();
            Assert.Equal("PR1", procedureRequest.UniqueIdentifier);
            // AW1 sits under PR1 and C1 under AW1, so nesting reaches three levels below the
            // dossier.
            var award = procedureRequest.Childs.Single();
            Assert.Equal("AW1", award.UniqueIdentifier);
            Assert.Equal("C1", award.Childs.Single().UniqueIdentifier);
            // The contract C1 is a leaf with an empty, non-null child list.
            Assert.Empty(award.Childs.Single().Childs);
            // BD2 has no children, since no P2 row names it as parent.
            Assert.Empty(response.ProcedureStateObjects[1].Childs);
        }

        [Fact]
        public void AStateFilterMustBeAStateOfTheRequestedObjectType()
        {
            GetPPIByLastUpdateDateProcedureRequestRequestMessage sent = null;
            // Setting both an object type and a state sends the PPI lookup to the
            // procedure-request-specific operation, whose request is captured here.
            Reply<GetPPIByLastUpdateDateProcedureRequestRequestMessage>("GetPPIByLastUpdateDateProcedureRequest", new GetPPIByLastUpdateDateResponseMessage(), request => sent = request);

            var published = Execute("GetProcedureState", new GetProcedureStateBusinessTransactionInput
            {
                ObjectType = ObjectTypeExternalIntegrationEnum.ProcedureRequest,
                State = ObjectStatesEnum.Published,
                PageFrom = 2
            });

            Assert.True(published.Success);
            // ObjectStatesEnum.Published maps to ProcedureRequestStateDataContract.Published, and
            // PageFrom 2 becomes StartIdx 2.
            Assert.Equal(ProcedureRequestStateDataContract.Published, sent.State);
            Assert.Equal(2, sent.StartIdx);
            // An empty PPI reply still succeeds, with an empty list of state objects.
            Assert.Empty(Response<GetProcedureStateBusinessTransactionOuput>(published).ProcedureStateResponse.ProcedureStateObjects);
            // A state that the object type does not have raises a plain Exception, not a failed
            // result.
            var error = Assert.Throws<Exception>(() => Execute("GetProcedureState", new GetProcedureStateBusinessTransactionInput
            {
                ObjectType = ObjectTypeExternalIntegrationEnum.BuyerDossier,
                State = ObjectStatesEnum.Published
            }));
            // The message names both the state and the object type.
            Assert.Equal("State Published is not valid for BuyerDossier.", error.Message);
        }

        [Fact]
        public void LotPricesReplaceTheProcedurePricesOnlyWhereALotHasOne()
        {
            // Every create request is collected, so sent[0] and sent[1] match the two
            // CreateWithLots calls in order.
            var sent = new List<CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage>();
            Reply<CreateBuyerDossierAndProcedureFromExternalIntegrationRequestMessage>("CreateBuyerDossierAndProcedureFromExternalIntegration",
                new CreateBuyerDossierAndProcedureFromExternalIntegrationResponseMessage { Success = true }, sent.Add);

            // Lot A has only a base price, lot B has both prices, and lot C has neither.
            CreateWithLots(new LotExternalIntegration { Name = "A", BasePrice = 100m },
                new LotExternalIntegration { Name = "B", BasePrice = 250.5m, BasePriceVAT = 0m },
                new LotExternalIntegration { Name = "C" });
            // A single lot with no prices should leave the procedure's own prices untouched.
            CreateWithLots(new LotExternalIntegration { Name = "D" });

            // 100 + 250.5 = 350.5. Lot C adds nothing, and the procedure's own 5 is replaced.
            Assert.Equal(350.5m, sent[0].ProcedureRequest.BasePrice);
            // Only lot B has a VAT price, and it is 0, so it replaces the procedure's 6 even
            // though the value is zero.
            Assert.Equal(0m, sent[0].ProcedureRequest.BasePriceVAT);
            // Every lot is sent with content type Article.
            Assert.All(sent[0].Lots.Items, lot => Assert.Equal(LotContentTypeDataContract.Article, lot.ContentType));
            // With no lot prices, the procedure keeps the values 5 and 6 that CreateWithLots gives
            // it.
            Assert.Equal(5m, sent[1].ProcedureRequest.BasePrice);
            Assert.Equal(6m, sent[1].ProcedureRequest.BasePriceVAT);
        }

        [Fact]
        public void AFailedPlatformCallReportsItsErrorCodeMessagesAndStackTrace()
        {
            // Each entry maps a Connect operation name to the platform operation it calls, a
            // minimal input, and an empty reply that the loop fills with error details.
            var failures = new Dictionary<string, Tuple<string, object, ExternalIntegrationResponseMessage>>
            {
                { "CreateProcedure", Failure("CreateBuyerDossierAndProcedureFromExternalIntegration", new CreateProcedureBusinessTransactionInput { BuyerDossierData = new BuyerDossierDataExternalIntegration() }, new CreateBuyerDossierAndProcedureFromExternalIntegrationResponseMessage()) },
                { "GetOfferDetail", Failure("GetOfferDetailForExternalIntegration", new GetOfferDetailBusinessTransactionInput(), new GetOfferDetailForExternalIntegrationResponseMessage()) },
                { "GetAwards", Failure("GetAwardsConnect", new GetAwardsBusinessTransactionInput { GetAwardsObject = new GetAwardsObject() }, new GetAwardsConnectResponseMessage()) },
                { "GetProcedureDetails", Failure("GetProcedureInboxDetailsForExternalIntegration", new GetProcedureInboxDetailsBusinessTransactionInput(), new GetProcedureInboxDetailsForExternalIntegrationResponseMessage()) },
                { "UploadDocument", Failure("UploadDocumentExternalIntegration", new UploadDocumentBusinessTransactionInput { Length = 1 }, new UploadDocumentExternalIntegrationResponseMessage()) }
            };
            foreach (var failure in failures)
            {
                // Success is never set on these replies, so every one of them reaches the failure
                // path.
                var reply = failure.Value.Item3;
                // The trace names the operation, so a trace left over from an earlier iteration
                // would fail the assertion.
                reply.StackTrace = "trace of " + failure.Key;
                // The platform error code ServiceError is expected back as
                // ExternalIntegrationErrorCodes.ServiceError.
                reply.ErrorCode = ExternalIntegrationErrorCodesDataContract.ServiceError;
                reply.ErrorMessages = List("failed");
                reply.ErrorMessagesAdditional = List("detail");
                // This registration replaces any reply under the same name for the rest of the
                // test.
                Stubs.Platform.Register(failure.Value.Item1, reply);

                var result = Execute(failure.Key, failure.Value.Item2);

                Assert.False(result.Success);
                Assert.Equal("trace of " + failure.Key, result.StackTrace);
                // Error code, messages and additional messages are all copied into
                // ErrorMessagesConnect.
                Assert.Equal(ExternalIntegrationErrorCodes.ServiceError, result.ErrorMessagesConnect.ErrorType);
                Assert.Equal(new[] { "failed" }, result.ErrorMessagesConnect.ErrorMessages);
                Assert.Equal(new[] { "detail" }, result.ErrorMessagesConnect.AdditionalErrorMessages);
                // A failed call still returns a response object, not null.
                Assert.NotNull(result.ResponseConnect);
            }

            // A successful inbox reply without opening phases is reported as a failure too.
            Stubs.Platform.Register("GetProcedureInboxDetailsForExternalIntegration", new GetProcedureInboxDetailsForExternalIntegrationResponseMessage { Success = true, ProcedureReference = "PR-1" });
            // The reply has no opening phases, and that alone makes the operation fail.
            var empty = Execute("GetProcedureDetails", new GetProcedureInboxDetailsBusinessTransactionInput());
            Assert.False(empty.Success);
            // This failure carries no error type, unlike the platform-error failures above.
            Assert.Null(empty.ErrorMessagesConnect.ErrorType);
            // The reply's ProcedureReference "PR-1" is not copied into the failed output.
            Assert.Null(Response<GetProcedureInboxDetailsBusinessTransactionOuput>(empty).ProcedureReference);
        }

        [Fact]
        public void AFailedProcedureRequestLookupKeepsItsExecutionCodeAndANullReplyGivesNoResult()
        {
            // The dossier belongs to the caller's own company, so the ownership check passes and
            // the request lookup is reached.
            Stubs.Platform.Register("GetProcedureProfileInstanceByDossierUniqueIdentifier",
                new GetProcedureProfileInstanceByDossierUniqueIdentifierResponseMessage { QueryResult = new ProcedureProfileInstanceDataContract { CompanyCode = Company } });
            Stubs.Platform.Register("GetProcedureRequestConnect", new GetProcedureRequestConnectResponseMessage
            {
                Success = false,
                StackTrace = "trace",
                ExecutionCode = 7,
                ExecutionMessage = "not found",
                ExecutionMessagesAdditional = List("no such request")
            });
            var input = new GetProcedureRequestInfoBusinessTransactionInput { ProcedureRequestSearchObject = new ProcedureRequestSearchObject { ProcedureId = "BD1" } };

            var result = Execute("GetProcedureRequestInfo", input);

            Assert.False(result.Success);
            Assert.Equal("trace", result.StackTrace);
            var response = Response<GetProcedureRequestInfoBusinessTransactionOuput>(result);
            // The execution code and message are kept on ProcedureRequestInfo even though the
            // lookup failed.
            Assert.Equal(7, response.ProcedureRequestInfo.ExecutionCode);
            Assert.Equal("not found", response.ProcedureRequestInfo.ExecutionMessage);
            // A failed lookup gives no request list, not an empty one.
            Assert.Null(response.ProcedureRequestInfo.ProcedureRequestList);
            // The additional execution messages end up on the output's ErrorMessagesAdittional.
            Assert.Equal(new[] { "no such request" }, response.ErrorMessagesAdittional);

            // A null reply makes Execute itself return null, rather than a failed result.
            Stubs.Platform.Register("GetProcedureRequestConnect", null);
            Assert.Null(Execute("GetProcedureRequestInfo", input));
        }

        [Fact]
        public void OnlyVisiblePhasesAreListedByDateWithTheEnvelopesOfOpenedOnes()
        {
            // This phase is opened and holds two envelopes. Envelope 8 matches a reply and a
            // company. Envelope 9 matches neither, and its lots list contains a null entry.
            var later = new OpeningPhaseDataContract
            {
                Id = 5,
                Label = "x#Technical_Offer",
                IsVisible = true,
                BaseState = OpeningPhaseStateDataContract.Opened,
                EstimatedOpeningDateTime = Day.AddDays(1),
                InboxEnvelopes = Cud(
                    new InboxEnvelopeConnectUpdateDataContract
                    {
                        Id = 8,
                        ArrivalOrder = 2,
                        ReplyIdentifier = "R1",
                        AssessmentState = AssessmentStateDataContract.NonCompliant,
                        Lots = Cud(new InboxLotConnectUpdateDataContract { LotName = "B" }, null, new InboxLotConnectUpdateDataContract { LotName = "A", LotAssessmentState = LotAssessmentStateEnumDataContract.Compliant }),
                        NonCompliances = Cud(new InboxNonComplianceConnectUpdateDataContract { NonComplianceType = NonComplianceTypeDataContract.Technical, Notes = "late" })
                    },
                    new InboxEnvelopeConnectUpdateDataContract
                    {
                        Id = 9,
                        ArrivalOrder = 1,
                        ReplyIdentifier = "R-UNKNOWN",
                        Lots = Cud(new InboxLotConnectUpdateDataContract { LotName = "Z" })
                    })
            };
            // This phase has an earlier date and the same envelopes as the opened phase, but is
            // only scheduled. It shows that envelopes are listed for the opened phase alone.
            var earlier = new OpeningPhaseDataContract
            {
                Id = 6,
                Label = "'Economic#Envelope",
                IsVisible = true,
                BaseState = OpeningPhaseStateDataContract.Scheduled,
                EstimatedOpeningDateTime = Day,
                InboxEnvelopes = later.InboxEnvelopes
            };
            // The hidden phase has the earliest date but must not be listed, because IsVisible is
            // false.
            var hidden = new OpeningPhaseDataContract { Id = 7, Label = "Hidden_Phase", IsVisible = false, EstimatedOpeningDateTime = Day.AddDays(-1) };
            // Phases are registered in the order later, hidden, earlier, so the output order can
            // only come from the opening dates.
            Stubs.Platform.Register("GetProcedureInboxDetailsForExternalIntegration", new GetProcedureInboxDetailsForExternalIntegrationResponseMessage
            {
                Success = true,
                OpeningPhases = List(later, hidden, earlier),
                Replies = List(new ReplyAnalysisDataContract { ReplyUniqueIdentifier = "R1", Reference = "OF-1" }),
                Documents = List(new DocumentDataContract { Id = 5, Name = "protocol.pdf" }, new DocumentDataContract { Id = 6, Name = "other.pdf" }),
                CompaniesByInbox = new Dictionary<long, CompanyRefDataContract> { { 8, new CompanyRefDataContract { LegalName = "Supplier SA", VAT = "PT1" } } }
            });

            var phases = Response<GetProcedureInboxDetailsBusinessTransactionOuput>(
                Execute("GetProcedureDetails", new GetProcedureInboxDetailsBusinessTransactionInput())).OpeningPhaseDetails;

            // "'Economic#Envelope" yields type Economic and name Envelope. "x#Technical_Offer"
            // yields type Technical and name Offer. Date order puts Economic first.
            Assert.Equal(new[] { "Economic", "Technical" }, phases.Select(p => p.EnvelopeType));
            Assert.Equal(new[] { "Envelope", "Offer" }, phases.Select(p => p.EnvelopeName));
            // The scheduled phase lists neither envelopes nor protocol reports, even though
            // document 6 shares its Id.
            Assert.Empty(phases[0].InboxEnvelopes);
            Assert.Empty(phases[0].OpenProtocolReports);
            // The opened phase (Id 5) lists protocol.pdf, the document with Id 5, and nothing
            // else.
            Assert.Equal("protocol.pdf", phases[1].OpenProtocolReports.Single().Name);
            var envelopes = phases[1].InboxEnvelopes;
            // Envelopes are sorted by ArrivalOrder, so envelope 9 (order 1) comes before envelope
            // 8 (order 2).
            Assert.Equal(new int?[] { 1, 2 }, envelopes.Select(e => e.ArrivalOrder));
            // Envelope 9 has no company under its inbox Id and its reply R-UNKNOWN is not among
            // the replies, so both fields stay null.
            Assert.Null(envelopes[0].SupplierCompanyLegalName);
            Assert.Null(envelopes[0].OfferReference);
            // Envelope 9's lot Z is not listed, so the unmatched envelope ends up with an empty
            // lots list.
            Assert.Empty(envelopes[0].Lots);
            var matched = envelopes[1];
            // The company is found by envelope Id 8, and the offer reference through reply R1.
            Assert.Equal("Supplier SA", matched.SupplierCompanyLegalName);
            Assert.Equal("OF-1", matched.OfferReference);
            Assert.Equal(InboxEnvelopeAssessmentStateEnum.NonCompliant, matched.AssessmentState);
            // The non-compliance type is rendered as its enum name.
            Assert.Equal("Technical", matched.NonCompliances.Single().NonComplianceType);
            // The null lot entry is dropped, and the rest are sorted by name, so B, A becomes A,
            // B.
            Assert.Equal(new[] { "A", "B" }, matched.Lots.Select(l => l.LotName));
            // After sorting, lot A carries its Compliant assessment.
            Assert.Equal(LotAssessmentStateEnum.Compliant, matched.Lots[0].LotAssessmentState);
        }

        [Fact]
        public void TheRequestsListPagesOneToFiveByDefaultAndSplitsBudgetItemsIntoCDPAndAVF()
        {
            GetListOfProceduresRequestsConnectRequestMessage sent = null;
            // The PCI code resolves to the caller's own company, so no user lookup is needed.
            Stubs.Platform.Register("GetCompanyCodeByPCICode", new GetCompanyCodeByPCICodeResponseMessage { QueryResult = new CompanyCodeDataContract { Code = Company } });
            Reply<GetListOfProceduresRequestsConnectRequestMessage>("GetListOfProceduresRequestsConnect", new GetListOfProceduresRequestsConnectResponseMessage
            {
                Success = true,
                Company = new CompanyRefDataContract(),
                ProceduresRequestsList = List(
                    new GetProceduresRequestsByCompanyCodeQueryResultSetDataContract { Code = "X-1", SIIFIntegrationId = 9 },
                    new GetProceduresRequestsByCompanyCodeQueryResultSetDataContract { Code = "X-2" }),
                SIIFIntegrationList = List(
                    new SIIFIntegrationDataContract { Id = 8, Items = Cud(new SIIFIntegrationItemUpdateDataContract { Code = "OTHER" }) },
                    new SIIFIntegrationDataContract
                    {
                        Id = 9,
                        Items = Cud(
                            new SIIFIntegrationItemUpdateDataContract { Code = "S1", ItemType = ItemTypeEnumDataContract.CDP, IntegrationState = ItemIntegrationStateEnumDataContract.Integrated },
                            new SIIFIntegrationItemUpdateDataContract { Code = "S2" },
                            new SIIFIntegrationItemUpdateDataContract { Code = "S3", ItemType = ItemTypeEnumDataContract.AVF })
                    })
            }, request => sent = request);

            // PageTo 0 is given and PageFrom is left unset, to exercise the default page range.
            var result = Execute("GetProceduresRequestsList", new GetProcedureRequestsInfoBusinessTransactionInput { CompanyPCICode = "PCI-1", FromDate = Day, UntilDate = Day, PageTo = 0 });

            // The defaults are PageFrom 1 and PageTo 5.
            Assert.Equal(1, sent.PageFrom);
            Assert.Equal(5, sent.PageTo);
            var requests = Response<GetProcedureRequestsInfoBusinessTransactionOuput>(result).ProcedureRequestsInfo.ProcedureRequestsList;
            // Request X-1 is linked to integration 9 through SIIFIntegrationId.
            var linked = requests[0];
            // The integration state is rendered as its enum name.
            Assert.Equal("Integrated", linked.SIIFItemsCDP.Single().IntegrationState);
            Assert.Equal(new[] { "S1" }, linked.SIIFItemsCDP.Select(i => i.Code));
            // Only CDP items go to SIIFItemsCDP. S2 has no type and S3 is AVF, and both land in
            // SIIFItemsAVF.
            Assert.Equal(new[] { "S2", "S3" }, linked.SIIFItemsAVF.Select(i => i.Code));
            // Questionnaire is an empty list, not null.
            Assert.Empty(linked.Questionnaire);
            // X-2 has no integration Id, so both item lists are empty.
            Assert.Empty(requests[1].SIIFItemsCDP);
            Assert.Empty(requests[1].SIIFItemsAVF);
        }

        [Fact]
        public void ADocumentWithoutAccessIsReportedAsNotAvailable()
        {
            // The reply has a file path but no access, so the path must not be passed on.
            Stubs.Platform.Register("GetDocumentFilePathExternalIntegration", new GetDocumentFilePathExternalIntegrationResponseMessage { HasAccess = false, FilePath = "/files/d1", ErrorMessage = "no access" });

            var result = Execute("DownloadDocument", new DownloadDocumentBusinessTransactionInput { DocumentUniqueIdentifier = "D1" });

            Assert.False(result.Success);
            // The reply's ErrorMessage is reported as the result's StackTrace.
            Assert.Equal("no access", result.StackTrace);
            // A denied document is classed as DataOrDocumentNotAvailable.
            Assert.Equal(ExternalIntegrationErrorCodes.DataOrDocumentNotAvailable, result.ErrorMessagesConnect.ErrorType);
            var response = Response<DownloadDocumentBusinessTransactionOuput>(result);
            Assert.False(response.Success);
            // The output is marked failed and its FilePath stays null, even though the reply had
            // one.
            Assert.Null(response.FilePath);
        }

        /// <summary>
        /// Asserts failure, then reads ErrorMessages from whichever of the two outputs the
        /// operation returned. This lets the single-request test and the request-list test share
        /// one helper.
        /// </summary>
        private static List<string> Denied(IModuleIntegrationResult result)
        {
            Assert.False(result.Success);
            var info = result.ResponseConnect as GetProcedureRequestInfoBusinessTransactionOuput;
            // Any output that is not GetProcedureRequestInfo is read as the requests-list output.
            return info != null ? info.ErrorMessages : Response<GetProcedureRequestsInfoBusinessTransactionOuput>(result).ErrorMessages;
        }

        private static ProcedureStateDataContract State(string ppi, string id, string parent, ObjectTypeExternalIntegrationEnum type)
        {
            // The enum is cast to int, because the state contract stores ObjectType as a number.
            return new ProcedureStateDataContract { PPI = ppi, UniqueIdentifier = id, ParentUniqueIdentifier = parent, ObjectType = (int)type };
        }

        /// <summary>
        /// Bundles a platform operation name, the Connect input and the reply to stub, as the
        /// Item1, Item2 and Item3 read by the failure loop.
        /// </summary>
        private static Tuple<string, object, ExternalIntegrationResponseMessage> Failure(string platformOperation, object input, ExternalIntegrationResponseMessage reply)
        {
            return Tuple.Create(platformOperation, input, reply);
        }

        /// <summary>
        /// Sends CreateProcedure with the given lots and procedure prices of 5 and 6, so tests can
        /// tell fallback prices from lot sums. The result is ignored, and the test checks the
        /// captured platform request instead.
        /// </summary>
        private static void CreateWithLots(params LotExternalIntegration[] lots)
        {
            var procedure = new ProcedureRequestDataExternalIntegration { BasePrice = 5m, BasePriceVAT = 6m, Lots = new EntityList<LotExternalIntegration>() };
            procedure.Lots.AddRange(lots);
            Execute("CreateProcedure", new CreateProcedureBusinessTransactionInput
            {
                BuyerDossierData = new BuyerDossierDataExternalIntegration(),
                ProcedureRequestData = procedure
            });
        }
    }
}
