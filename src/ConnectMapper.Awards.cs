/*
 * Converts a list of award data contracts into an EntityList of AwardsObjectResponse, one response
 * per award and in input order. Scalar fields are copied unchanged, three enum fields are
 * translated by member name, and nested containers are rebuilt as jury members, lots with their
 * lot lines, attachments, and preliminary, final and internal report groups. Nested items are read
 * only from each container's ExistingEntities.Items. The static method keeps no state between
 * calls and builds new response objects each time.
 */
using System;
using System.Collections.Generic;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using Fenlalio.CommonLibrary.Entities;

namespace ExternalIntegration.ConnectModule.v1
{
    /// <summary>
    ///   Maps datacontracts to connect entities and ws contracts
    /// </summary>
    public static partial class ConnectMapper
    {
        /// <summary>
        ///   Transforms a list of GetAwardConnectDataContract in an EntityList of awards
        /// </summary>
        /// <param name="awards"></param>
        /// <returns></returns>
        public static EntityList<AwardsObjectResponse> TransformAwards(List<GetAwardConnectDataContract> awards)
        {
            // The result starts empty, so an empty input list gives an empty EntityList; a null
            // input list makes the foreach throw.
            EntityList<AwardsObjectResponse> result = new EntityList<AwardsObjectResponse>();

            foreach (GetAwardConnectDataContract award in awards)
            {
                // Each input award gets its own response, added at the end of the loop, so the
                // output count and order match the input.
                AwardsObjectResponse response = new AwardsObjectResponse();
                response.AwardUniqueIdentifier = award.AwardUniqueIdentifier;
                // When AwardState has no value, the response's AwardState is not assigned here.
                if (award.AwardState.HasValue)
                {
                    // The value is translated by name, not by number. Enum.GetName finds the
                    // member name in AwardStateDataContract and Enum.Parse finds the member with
                    // that name in AwardStateEnumEnum, so the two enums may number their members
                    // differently. If the value has no name in the source enum, GetName returns
                    // null and Parse throws ArgumentNullException. If the name is missing from the
                    // target enum, Parse throws ArgumentException.
                    response.AwardState = (AwardStateEnumEnum)Enum.Parse(typeof(AwardStateEnumEnum), Enum.GetName(typeof(AwardStateDataContract), award.AwardState.Value));
                }
                if (award.AwardType.HasValue)
                {
                    // AwardType is translated by name in the same way, from AwardTypeDataContract
                    // to AwardTypeEnumEnum, with the same exceptions when a name is missing.
                    response.AwardType = (AwardTypeEnumEnum)Enum.Parse(typeof(AwardTypeEnumEnum), Enum.GetName(typeof(AwardTypeDataContract), award.AwardType.Value));
                }
                // The fields from here to IsDirectAward are assigned directly, with no conversion
                // or null handling.
                response.CreatedFromComparativeMap = award.CreatedFromComparativeMap;
                response.ProcedureRequestState = award.ProcedureRequestState;
                response.DossierReference = award.DossierReference;
                response.DossierTitle = award.DossierTitle;
                response.OperationName = award.OperationName;
                response.LegalFramework = award.LegalFramework;
                response.EProcurementProfile = award.EProcurementProfile;
                response.MainCategoryCode = award.MainCategoryCode;
                response.TypeOfContract = award.TypeOfContract;
                response.MainSite = award.MainSite;
                response.BasePrice = award.BasePrice;
                response.ManagingEntity = award.ManagingEntity;
                response.ManagingEntityAddress = award.ManagingEntityAddress;
                response.ManagingEntityEmail = award.ManagingEntityEmail;
                response.ManagingEntityPhone = award.ManagingEntityPhone;
                response.AwardComments = award.AwardComments;
                response.CreationDate = award.CreationDate;
                response.ApprovalDate = award.ApprovalDate;
                response.AwardValue = award.AwardValue;
                response.IsDirectAward = award.IsDirectAward;

                // Jury
                response.JuryObjects = new EntityList<JuryObject>();
                if (award.GetAwardConnectJuryObjects != null && award.GetAwardConnectJuryObjects.ExistingEntities != null)
                {
                    // Only ExistingEntities is read; a jury container without it yields no jury,
                    // as with the attachment and report checks below.
                    foreach (GetAwardConnectJuryObjectUpdateDataContract juryMember in award.GetAwardConnectJuryObjects.ExistingEntities.Items)
                    {
                        // Only Role, Name and OpeningTimestamp are carried over for each jury
                        // member.
                        JuryObject jury = new JuryObject();
                        jury.Role = juryMember.Role;
                        jury.Name = juryMember.Name;
                        jury.OpeningTimestamp = juryMember.OpeningTimestamp;
                        response.JuryObjects.Add(jury);
                    }
                }

                // Lots and lot lines
                response.LotObjects = new EntityList<LotObject>();
                // As with the jury, LotObjects was created just before this check, so an award
                // without lots still gets an empty lot list rather than none.
                if (award.GetAwardConnectLotObjects != null && award.GetAwardConnectLotObjects.ExistingEntities != null)
                {
                    foreach (GetAwardConnectLotObjectUpdateDataContract lotContract in award.GetAwardConnectLotObjects.ExistingEntities.Items)
                    {
                        LotObject lot = new LotObject();
                        lot.Name = lotContract.Name;
                        lot.Description = lotContract.Description;
                        lot.Number = lotContract.Number;
                        lot.BasePrice = lotContract.BasePrice;
                        // The lot-line list is created before the check below, so every lot
                        // carries a list, and it stays empty when the lot has no line container.
                        lot.LotLineObjects = new EntityList<LotLineObject>();
                        if (lotContract.GetAwardConnectLotLineObjects != null)
                        {
                            // Lines are read from the container's ExistingEntities.Items and added
                            // to the lot in the same order.
                            foreach (GetAwardConnectLotLineObjectUpdateDataContract lineContract in lotContract.GetAwardConnectLotLineObjects.ExistingEntities.Items)
                            {
                                LotLineObject line = new LotLineObject();
                                line.Rank = lineContract.Rank;
                                line.ArrivalOrder = lineContract.ArrivalOrder;
                                line.ReplyReference = lineContract.ReplyReference;
                                line.ReplyOperator = lineContract.ReplyOperator;
                                line.Score = lineContract.Score;
                                line.Value = lineContract.Value;
                                // When AwardItemResult has no value, the line's AwardItemResult is
                                // not assigned here.
                                if (lineContract.AwardItemResult.HasValue)
                                {
                                    // The value is translated by member name from
                                    // AwardItemResultDataContract to AwardItemResultEnum, as with
                                    // the award-level enums, and it throws in the same cases.
                                    line.AwardItemResult = (AwardItemResultEnum)Enum.Parse(typeof(AwardItemResultEnum), Enum.GetName(typeof(AwardItemResultDataContract), lineContract.AwardItemResult.Value));
                                }
                                lot.LotLineObjects.Add(line);
                            }
                        }
                        // The lot is added after all its lines are built, so it enters the
                        // response already complete.
                        response.LotObjects.Add(lot);
                    }
                }

                // Attachments
                if (award.Attachments != null && award.Attachments.ExistingEntities != null && !award.Attachments.ExistingEntities.Items.IsNullOrEmpty())
                {
                    // Unlike the jury and lot lists, InternalDocuments is only created when there
                    // is at least one attachment. With no attachments it is not assigned here.
                    response.InternalDocuments = new EntityList<DocumentSimpleExternalIntegration>();
                    foreach (DocumentSimpleExternalIntegrationConnectUpdateDataContract documentContract in award.Attachments.ExistingEntities.Items)
                    {
                        // Only Name and UniqueIdentifier are copied for each document; this holds
                        // for the attachments and for all three report groups below.
                        DocumentSimpleExternalIntegration document = new DocumentSimpleExternalIntegration();
                        document.Name = documentContract.Name;
                        document.UniqueIdentifier = documentContract.UniqueIdentifier;
                        response.InternalDocuments.Add(document);
                    }
                }

                // Preliminary reports
                if (award.PreliminaryReports != null && award.PreliminaryReports.ExistingEntities != null && !award.PreliminaryReports.ExistingEntities.Items.IsNullOrEmpty())
                {
                    // The report wrapper and its document list are created together, and only when
                    // at least one item exists. With one preliminary report the response gets a
                    // PreliminaryReport whose Documents list has one entry; with none,
                    // PreliminaryReport is not assigned here.
                    response.PreliminaryReport = new AwardsObjectDocumentResponse();
                    response.PreliminaryReport.Documents = new EntityList<DocumentSimpleExternalIntegration>();
                    foreach (DocumentSimpleExternalIntegrationConnectUpdateDataContract documentContract in award.PreliminaryReports.ExistingEntities.Items)
                    {
                        DocumentSimpleExternalIntegration document = new DocumentSimpleExternalIntegration();
                        document.Name = documentContract.Name;
                        document.UniqueIdentifier = documentContract.UniqueIdentifier;
                        response.PreliminaryReport.Documents.Add(document);
                    }
                }

                // Final reports
                if (award.FinalReports != null && award.FinalReports.ExistingEntities != null && !award.FinalReports.ExistingEntities.Items.IsNullOrEmpty())
                {
                    // FinalReport follows the same rule: it is created only when the final-report
                    // container holds items.
                    response.FinalReport = new AwardsObjectDocumentResponse();
                    response.FinalReport.Documents = new EntityList<DocumentSimpleExternalIntegration>();
                    foreach (DocumentSimpleExternalIntegrationConnectUpdateDataContract documentContract in award.FinalReports.ExistingEntities.Items)
                    {
                        DocumentSimpleExternalIntegration document = new DocumentSimpleExternalIntegration();
                        document.Name = documentContract.Name;
                        document.UniqueIdentifier = documentContract.UniqueIdentifier;
                        response.FinalReport.Documents.Add(document);
                    }
                }

                // Internal reports
                if (award.InternalReports != null && award.InternalReports.ExistingEntities != null && !award.InternalReports.ExistingEntities.Items.IsNullOrEmpty())
                {
                    // InternalReport is also created only when items exist. It is separate from
                    // InternalDocuments, which is filled from Attachments.
                    response.InternalReport = new AwardsObjectDocumentResponse();
                    response.InternalReport.Documents = new EntityList<DocumentSimpleExternalIntegration>();
                    foreach (DocumentSimpleExternalIntegrationConnectUpdateDataContract documentContract in award.InternalReports.ExistingEntities.Items)
                    {
                        DocumentSimpleExternalIntegration document = new DocumentSimpleExternalIntegration();
                        document.Name = documentContract.Name;
                        document.UniqueIdentifier = documentContract.UniqueIdentifier;
                        response.InternalReport.Documents.Add(document);
                    }
                }

                // The response is added only after all its nested collections are filled.
                result.Add(response);
            }

            // The list is returned with one fully built response for each input award.
            return result;
        }
    }
}
