/*
 * Converts offer requests and offer data contracts from the integration side into BLTemplate
 * messages and entities. The two request mappers each build a message bound to the current
 * business transaction context and copy one identifier from the input. TransformOffers walks the
 * regular offer list and each negotiation round, and passes every single offer to TransformOffer.
 * TransformOffer copies the scalar fields, converts the offer type by enum member name, and maps
 * company groups through TransformCompanyGroupForReply.
 */
using AlneDex.BLTemplate.Services.Contracts.Tendering;
using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
using Fenlalio.CommonLibrary.BusinessTransactions;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.Services.Marketplace.Contracts.TenderingSupport;
using System;

namespace ExternalIntegration.ConnectModule.v1
{
	public static partial class ConnectMapper
	{
		#region Requests

		/// <summary>
		/// Maps the input request get offers from ExternalIntegration contracts to BLTemplate contracts
		/// </summary>
		/// <param name="Input">The input.</param>
		public static GetOffersForExternalIntegrationRequestMessage MapGetOffers(GetOffersBusinessTransactionInput Input)
		{
			// The context comes from the ambient BusinessTransaction.CurrentContext, not from
			// Input, so only the identifier below is taken from the input.
			GetOffersForExternalIntegrationRequestMessage message =
				new GetOffersForExternalIntegrationRequestMessage(BusinessTransaction.CurrentContext);
			message.ProcedureRequestUniqueIdentifier = Input.ProcedureRequestUniqueIdentifier;
			return message;
		}

		/// <summary>
		/// Maps the input request get Offer Detail from ExternalIntegration contracts to BLTemplate contracts
		/// </summary>
		/// <param name="Input">The input.</param>
		public static GetOfferDetailForExternalIntegrationRequestMessage MapGetOfferDetail(GetOfferDetailBusinessTransactionInput Input)
		{
			GetOfferDetailForExternalIntegrationRequestMessage message =
				new GetOfferDetailForExternalIntegrationRequestMessage(BusinessTransaction.CurrentContext);
			message.ReplyAnalysisUniqueIdentifier = Input.ReplyAnalysisUniqueIdentifier;
			return message;
		}

		#endregion Requests

		#region Transformers

		#region ProcedureRequestOfferData

		/// <summary>
		/// Transforms the ExternalIntegration Offers contract to BLTemplate contract
		/// </summary>
		/// <param name="procedureOfferData">Offer Data contract from ExternalIntegration.</param>
		public static ProcedureRequestOfferData TransformOffers(ConnectProcedureRequestOfferDataDataContract procedureOfferData)
		{
			ProcedureRequestOfferData localOfferData = new ProcedureRequestOfferData();

			// The Offers list is created lazily inside the loop, so when there are no source items
			// it keeps whatever value the constructor gave it.
			if (procedureOfferData.Offers != null && procedureOfferData.Offers.ExistingEntities != null)
			{
				foreach (var item in procedureOfferData.Offers.ExistingEntities.Items)
				{
					if (localOfferData.Offers == null)
					{
						localOfferData.Offers = new Fenlalio.CommonLibrary.Entities.EntityList<OfferExternalIntegration>();
					}
					localOfferData.Offers.Add(TransformOffer(item));
				}
			}
			if (procedureOfferData.NegotiationOffers != null && procedureOfferData.NegotiationOffers.ExistingEntities != null)
			{
				// Unlike Offers, this list is created before the loop, so any non-null
				// ExistingEntities yields a list, even an empty one.
				if (localOfferData.NegotiationOffers == null)
				{
					localOfferData.NegotiationOffers = new Fenlalio.CommonLibrary.Entities.EntityList<NegotiationRequestOfferData>();
				}
				foreach (var item in procedureOfferData.NegotiationOffers.ExistingEntities.Items)
				{
					// One entry is added per round even when that round has no offers. For
					// example, two source rounds where only the first has offers give two entries.
					// The second keeps its RoundNumber but has no NegotiationOffers list assigned
					// here.
					NegotiationRequestOfferData negotiationOffer = new NegotiationRequestOfferData();
					negotiationOffer.RoundNumber = item.RoundNumber;
					if (item.Offers != null && item.Offers.ExistingEntities != null)
					{
						if (negotiationOffer.NegotiationOffers == null)
						{
							negotiationOffer.NegotiationOffers = new Fenlalio.CommonLibrary.Entities.EntityList<OfferExternalIntegration>();
						}
						foreach (var negotiationOfferContract in item.Offers.ExistingEntities.Items)
						{
							OfferExternalIntegration offer = TransformOffer(negotiationOfferContract);
							if (offer != null)
							{
								negotiationOffer.NegotiationOffers.Add(offer);
							}
						}
					}
					localOfferData.NegotiationOffers.Add(negotiationOffer);
				}
			}

			return localOfferData;
		}

		public static OfferExternalIntegration TransformOffer(ConnectOfferExternalIntegrationUpdateDataContract offerContract)
		{
			OfferExternalIntegration localOfferData = new OfferExternalIntegration();
			localOfferData.Reference = offerContract.Reference;
			localOfferData.SubmitDate = offerContract.SubmitDate;
			localOfferData.LegalName = offerContract.LegalName;
			localOfferData.UniqueIdentifier = offerContract.UniqueIdentifier;
			localOfferData.IsOpen = offerContract.IsOpen;
			localOfferData.CommercialName = offerContract.CommercialName;
			// TotalValue receives the contract's TotalValueVAT field, while VAT is copied on its
			// own.
			localOfferData.TotalValue = offerContract.TotalValueVAT;
			localOfferData.VAT = offerContract.VAT;
			localOfferData.Address = offerContract.Address;
			if (offerContract.OfferType.HasValue)
			{
				// Converts by name: the member name from OfferTypesDataContract is parsed into
				// OfferTypesEnum, so both enums must share member names. A value with no name
				// makes Enum.Parse throw ArgumentNullException, and a name absent from
				// OfferTypesEnum throws ArgumentException. Without a value, OfferType is left
				// unset.
				localOfferData.OfferType = (OfferTypesEnum)Enum.Parse(typeof(OfferTypesEnum), Enum.GetName(typeof(OfferTypesDataContract), offerContract.OfferType.Value));
			}
			localOfferData.CounterProposal = offerContract.CounterProposal;
			localOfferData.ExternalProposal = offerContract.ExternalProposal;
			localOfferData.ReplyAsCompaniesGroup = offerContract.ReplyAsCompaniesGroup;
			// Always assigned a fresh list, so callers get an empty list rather than null when the
			// source has no company groups.
			localOfferData.CompanyGroupForReply = new Fenlalio.CommonLibrary.Entities.EntityList<CompanyGroupDataExternalIntegration>();
			if (offerContract.CompanyGroupForReply != null && offerContract.CompanyGroupForReply.ExistingEntities != null && offerContract.CompanyGroupForReply.ExistingEntities.Items != null)
			{
				foreach (var companyGroup in offerContract.CompanyGroupForReply.ExistingEntities.Items)
				{
					localOfferData.CompanyGroupForReply.Add(TransformCompanyGroupForReply(companyGroup));
				}
			}
			return localOfferData;
		}

		#endregion ProcedureRequestOfferData
		#endregion Transformers
	}
}
