/*
 * Turns the opening phases of a tender, as received from Connect, into integration entities,
 * keeping only visible phases and sorting them by estimated opening date. For each phase that is
 * opened and has envelopes, every inbox envelope is mapped with its states, non-compliances and
 * notes. The envelope is then enriched from two lookups: the supplier company found by envelope Id
 * in the dictionary, and the reply whose identifier matches the envelope's. Lots are taken only
 * when a reply was found. Matching documents become the phase's opening protocol reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.Services.Marketplace.Contracts.References;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Services.Contracts.Documents;

namespace ExternalIntegration.ConnectModule.v1
{
    /// <summary>
    /// Responsible for Transformation between Connect DataContracts and Entities
    /// </summary>
    public static partial class ConnectMapper
    {
        /// <summary>
        /// Builds the result in one pass over the phases. The inputs are only read, and each output
        /// entity is newly created. Enum fields are converted by member name, so every data
        /// contract enum value used must have a member of the same name in the entity enum.
        /// Otherwise Enum.Parse throws and the whole mapping fails.
        /// </summary>
        public static EntityList<OpeningPhaseExternalIntegration> TransformOpeningPhases(List<OpeningPhaseDataContract> phases,
            List<ReplyAnalysisDataContract> replies, Dictionary<long, CompanyRefDataContract> companiesByInbox, List<DocumentDataContract> documents)
        {
            EntityList<OpeningPhaseExternalIntegration> result = new EntityList<OpeningPhaseExternalIntegration>();
            List<OpeningPhaseExternalIntegration> visiblePhases = new List<OpeningPhaseExternalIntegration>();

                // Phases whose IsVisible is anything other than true are dropped and never reach
                // the result.
                foreach (var phase in phases.Where(o=>o.IsVisible == true))
                {
                    OpeningPhaseExternalIntegration p = new OpeningPhaseExternalIntegration
                    {
                        InboxEnvelopes = new EntityList<InboxEnvelopeExternalIntegration>(),
                        EstimatedOpeningDate = phase.EstimatedOpeningDateTime,
                        EffectiveOpeningDate = phase.EffectiveOpeningDateTime
                    };

                    // When there is no base state, OpeningPhaseState keeps its default value.
                    if (phase.BaseState != null)
                    {
                        p.OpeningPhaseState = (OpeningPhaseStateEnum) Enum.Parse(typeof(OpeningPhaseStateEnum), Enum.GetName(typeof(OpeningPhaseStateDataContract), phase.BaseState.Value));
                    }

                    // The label must contain at least two tokens after splitting on apostrophe,
                    // hash and underscore, with empty tokens removed. For example,
                    // "X#Offer_Technical" splits into X, Offer and Technical, giving the name
                    // Technical and the type Offer. A label with fewer than two tokens throws an
                    // IndexOutOfRangeException.
                    var splitedLabel = phase.Label.Split(new[] {'\'', '#', '_'}, StringSplitOptions.RemoveEmptyEntries);
                    p.EnvelopeName = splitedLabel[splitedLabel.Length - 1];
                    p.EnvelopeType = splitedLabel[splitedLabel.Length - 2];

                    // Envelopes, and the protocol reports further down, are mapped only for phases
                    // in the Opened state whose envelope collection is present and non-empty.
                    // Other phases keep an empty envelope list.
                    if (phase.BaseState == OpeningPhaseStateDataContract.Opened && phase.InboxEnvelopes != null && phase.InboxEnvelopes.ExistingEntities != null &&
                        phase.InboxEnvelopes.ExistingEntities.Items != null && phase.InboxEnvelopes.ExistingEntities.Items.Any())
                    {
                        List<InboxEnvelopeExternalIntegration> envelopes = new List<InboxEnvelopeExternalIntegration>();

                        foreach (var envelope in phase.InboxEnvelopes.ExistingEntities.Items)
                        {
                            // AcceptanceState is not nullable here, so it is always converted.
                            // OpeningState and AssessmentState are converted only when they have a
                            // value.
                            InboxEnvelopeExternalIntegration envelopeExtInt = new InboxEnvelopeExternalIntegration
                            {
                                Lots = new EntityList<InboxLotExternalIntegration>(),
                                ArrivalOrder = envelope.ArrivalOrder,
                                AcceptanceState = (InboxEnvelopeAcceptanceStateEnum) Enum.Parse(typeof(InboxEnvelopeAcceptanceStateEnum), Enum.GetName(typeof(InboxEnvelopeAcceptanceStateDataContract), envelope.AcceptanceState))
                            };

                            if (envelope.OpeningState.HasValue)
                            {
                                envelopeExtInt.OpeningState = (InboxEnvelopeOpeningStateEnum) Enum.Parse(typeof(InboxEnvelopeOpeningStateEnum), Enum.GetName(typeof(InboxEnvelopeOpeningStateDataContract), envelope.OpeningState));

                            }

                            if (envelope.AssessmentState.HasValue)
                            {
                                envelopeExtInt.AssessmentState = (InboxEnvelopeAssessmentStateEnum) Enum.Parse(typeof(InboxEnvelopeAssessmentStateEnum), Enum.GetName(typeof(AssessmentStateDataContract), envelope.AssessmentState));
                            }

                            envelopeExtInt.ArrivalDatetime = envelope.ArrivalDatetime;

                            if (envelope.NonCompliances != null && envelope.NonCompliances.ExistingEntities != null &&
                                envelope.NonCompliances.ExistingEntities.Items != null && envelope.NonCompliances.ExistingEntities.Items.Any())
                            {
                                List<InboxNonComplianceExternalIntegration> comp = new List<InboxNonComplianceExternalIntegration>();
                                foreach (var noncom in envelope.NonCompliances.ExistingEntities.Items)
                                {
                                    InboxNonComplianceExternalIntegration nonComp = new InboxNonComplianceExternalIntegration();
                                    // Each non-compliance must carry a type. Reading Value on a
                                    // null type throws an InvalidOperationException.
                                    nonComp.NonComplianceType = noncom.NonComplianceType.Value.ToString();
                                    nonComp.Notes = noncom.Notes;
                                    comp.Add(nonComp);
                                }

                                envelopeExtInt.NonCompliances.AddRange(comp);
                            }

                            if (envelope.Notes != null && envelope.Notes.ExistingEntities != null && envelope.Notes.ExistingEntities.Items != null &&
                                envelope.Notes.ExistingEntities.Items.Any())
                            {
                                List<InboxNoteExternalIntegration> notes = new List<InboxNoteExternalIntegration>();

                                foreach (var note in envelope.Notes.ExistingEntities.Items)
                                {
                                    InboxNoteExternalIntegration noteExt = new InboxNoteExternalIntegration
                                    {
                                        Content = note.Content,
                                        EffectiveDateTime = note.EffectiveDateTime
                                    };

                                    notes.Add(noteExt);
                                }

                                envelopeExtInt.Notes.AddRange(notes);
                            }

                            CompanyRefDataContract companyRef;
                            // The supplier fields are filled only when the envelope Id is a key in
                            // the dictionary. If it is not, they stay unset.
                            if (companiesByInbox.TryGetValue(envelope.Id, out companyRef))
                            {
                                envelopeExtInt.SupplierCompanyCommercialName = companyRef.CommercialName;
                                envelopeExtInt.SupplierCompanyLegalName = companyRef.LegalName;
                                envelopeExtInt.SupplierCompanyVAT = companyRef.VAT;
                            }

                            // Find returns the first reply with the same identifier, or null. The
                            // reference, delivery date and all lots depend on this match.
                            var reply = replies.Find(o => o.ReplyUniqueIdentifier == envelope.ReplyIdentifier);

                            if (reply != null)
                            {
                                envelopeExtInt.OfferReference = reply.Reference;
                                envelopeExtInt.DeliveryDate = reply.ReplyDeliveryDateTime;

                                // Lots are nested inside the reply check, so an envelope without a
                                // matching reply gets no lots, even when the source lists some.
                                if (envelope.Lots != null && envelope.Lots.ExistingEntities != null && envelope.Lots.ExistingEntities.Items != null &&
                                    envelope.Lots.ExistingEntities.Items.Any())
                                {
                                    List<InboxLotExternalIntegration> replyLots = new List<InboxLotExternalIntegration>();

                                    foreach (var lot in envelope.Lots.ExistingEntities.Items)
                                    {
                                        // Null entries in the lot list are skipped rather than
                                        // mapped.
                                        if (lot != null)
                                        {
                                            InboxLotExternalIntegration replyLot = new InboxLotExternalIntegration
                                            {
                                                LotName = lot.LotName
                                            };

                                            if (lot.LotAssessmentState != null)
                                            {
                                                replyLot.LotAssessmentState = (LotAssessmentStateEnum) Enum.Parse(typeof(LotAssessmentStateEnum), Enum.GetName(typeof(LotAssessmentStateEnumDataContract), lot.LotAssessmentState.Value));
                                            }

                                            replyLots.Add(replyLot);
                                        }
                                    }

                                    // Lots are sorted by name so that the output order does not
                                    // depend on the order in which the source lists them.
                                    envelopeExtInt.Lots.AddRange(replyLots.OrderBy(l => l.LotName));
                                }
                            }


                            envelopes.Add(envelopeExtInt);
                        }

                        // Envelopes are sorted by arrival order. Because OrderBy is stable,
                        // envelopes with equal arrival orders keep their source order.
                        p.InboxEnvelopes.AddRange(envelopes.OrderBy(e => e.ArrivalOrder));

                        // A document is attached when its Id equals the phase Id. This loop sits
                        // inside the opened-phase branch, so other phases get no reports.
                        foreach (DocumentDataContract doc in documents.Where(o=>o.Id == phase.Id))
                        {
                        p.OpenProtocolReports.Add(TransformDocumentSimple(doc));
                        }
                }

                visiblePhases.Add(p);
            }

            // Phases are sorted by estimated opening date. Because the sort is stable, phases with
            // equal dates stay in the order they had in the input.
            result.AddRange(visiblePhases.OrderBy(p => p.EstimatedOpeningDate));
            return result;
        }
    }
}
