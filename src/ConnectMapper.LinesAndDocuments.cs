/*
 * Converts tendering data between the external-integration entities and the marketplace service
 * contracts, in both directions, and builds one outgoing request message. AddLines turns entity
 * lines into create contracts, and GetAllLines turns update contracts back into entity lines. Both
 * recurse so that nested sub-lines keep their tree shape, and both copy the same 23 line fields.
 * TransformEnvelope calls TransformDocumentSimple once for each existing attachment.
 * MapGetProcedureRequest is the only method that reads shared state: the static current
 * business-transaction context. Warning 1591, for missing XML documentation on public members, is
 * switched off for this file.
 */
#pragma warning disable 1591

namespace ExternalIntegration.ConnectModule.v1
{


	using ExternalIntegrationEntities = AlneDex.ExternalIntegration.Entities.Connect;
	using LineTypesDataContract = AlneDex.Services.Marketplace.Contracts.TenderingSupport.LineTypesDataContract;
	using Fenlalio.CommonLibrary.BusinessTransactions;
	
    public static partial class ConnectMapper
    {
		/// <summary>
		/// Returns a new list with one create contract per entity line, in input order. Each
		/// contract's sub-lines are built by calling this method on the line's own children, so a
		/// tree of any depth is mapped. An empty input gives an empty list. A null input is not
		/// handled, and the foreach throws.
		/// </summary>
		private static Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCreateDataContract> AddLines(Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.LineQuestionExternalIntegration> lines) {
			Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCreateDataContract> lineContracts = new Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCreateDataContract>();
			// Declared outside the loop but given a fresh object on every pass, so each item added
			// to lineContracts is a separate instance.
			AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCreateDataContract lineContract;
	
		foreach(ExternalIntegrationEntities.LineQuestionExternalIntegration line in lines) {
				lineContract = new AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCreateDataContract();
		


				// The enum is converted by name, not by numeric value: the member name from
				// LineTypesEnum is parsed into LineTypesDataContract, so both enums must keep
				// matching member names or Enum.Parse throws ArgumentException.
				lineContract.LineType = (LineTypesDataContract)System.Enum.Parse(typeof(LineTypesDataContract), System.Enum.GetName(typeof(ExternalIntegrationEntities.LineTypesEnum), line.LineType));
		

				// From here every field is copied unchanged, with no rounding or conversion.
				// GetAllLines copies the same set in the opposite direction, so a field added to
				// one method normally needs adding to the other.
				lineContract.Reference = line.Reference;
		

				lineContract.RequestInternalReference = line.RequestInternalReference;
		

				lineContract.Unit = line.Unit;
		

				lineContract.LeadTime = line.LeadTime;
		

				lineContract.Quantity = line.Quantity;
		

				lineContract.CeilingPrice = line.CeilingPrice;
		

				lineContract.MinimumBid = line.MinimumBid;
		

				lineContract.MinimumBidPerc = line.MinimumBidPerc;
		

				lineContract.CostPrice = line.CostPrice;
		

				lineContract.SalesPrice = line.SalesPrice;
		

				lineContract.ReplyInternalReference = line.ReplyInternalReference;
		

				lineContract.LineDiscountPercentage = line.LineDiscountPercentage;
		

				lineContract.ReplyPrice = line.ReplyPrice;
		

				lineContract.ReplyPriceTotal = line.ReplyPriceTotal;
		

				lineContract.VAT = line.VAT;
		

				lineContract.TotalPriceVAT = line.TotalPriceVAT;
		

				lineContract.Description = line.Description;
		

				lineContract.CeilingPriceTotal = line.CeilingPriceTotal;
		

				lineContract.CostPriceTotal = line.CostPriceTotal;
		

				lineContract.SalesPriceTotal = line.SalesPriceTotal;
		

				lineContract.TotalLowestPrice = line.TotalLowestPrice;
		

				lineContract.CategoryCode = line.CategoryCode;
		
				// IsNullOrEmpty covers both a null list and a list with zero items. In either case
				// lineContract.Lines is never assigned and keeps whatever the contract's
				// constructor gives it.
				if(!System.Collections.Generic.CollectionExtensions.IsNullOrEmpty(line.Lines)){
					lineContract.Lines = new AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateCUDListDataContract();
					// Child lines go into NewEntities of a CUD list, so every nested line is sent
					// as a new entity. Example: a parent with two leaf children gets a Lines list
					// holding two contracts, and neither of those has Lines set.
					lineContract.Lines.NewEntities = AddLines(line.Lines);
				}
				// Added only after its own sub-lines are mapped, so each item is complete when it
				// enters the result.
				lineContracts.Add(lineContract);
			}
			return lineContracts;
		}
		/// <summary>
		/// Builds an envelope entity from an update contract. Attachments are taken only from
		/// ExistingEntities, so any other entries in the attachment list are not carried over. A
		/// null Attachments or zero existing entries leaves the envelope's attachment list
		/// untouched.
		/// </summary>
		private static AlneDex.ExternalIntegration.Entities.Connect.OfferEnvelopeExternalIntegration TransformEnvelope(AlneDex.Services.Marketplace.Contracts.TenderingSupport.ConnectOfferEnvelopeExternalIntegrationUpdateDataContract env) {
			AlneDex.ExternalIntegration.Entities.Connect.OfferEnvelopeExternalIntegration e = new AlneDex.ExternalIntegration.Entities.Connect.OfferEnvelopeExternalIntegration();
		


			e.EnvelopeId = env.EnvelopeId;
		

			e.EnvelopeName = env.EnvelopeName;
		
			// The Count > 0 test only skips an empty loop. Without the null test, an envelope with
			// no attachment list would throw here.
			if(env.Attachments != null && env.Attachments.ExistingEntities.Count>0){
				// Each item passes through the TransformDocumentSimple overload that takes the
				// update contract, so only UniqueIdentifier and Name survive into the entity.
				foreach(AlneDex.Services.Marketplace.Contracts.Tendering.DocumentSimpleExternalIntegrationConnectUpdateDataContract attachment in env.Attachments.ExistingEntities.Items) {
					e.Attachments.Add(TransformDocumentSimple(attachment));
				}
			}
			return e;
		}
		/// <summary>
		/// Keeps just the identifier and the name of an attachment. Every other member of the
		/// contract is dropped.
		/// </summary>
		private static AlneDex.ExternalIntegration.Entities.Connect.DocumentSimpleExternalIntegration TransformDocumentSimple(AlneDex.Services.Marketplace.Contracts.Tendering.DocumentSimpleExternalIntegrationConnectUpdateDataContract doc) {
			AlneDex.ExternalIntegration.Entities.Connect.DocumentSimpleExternalIntegration e = new AlneDex.ExternalIntegration.Entities.Connect.DocumentSimpleExternalIntegration();
		


			e.UniqueIdentifier = doc.UniqueIdentifier;
		

			e.Name = doc.Name;
		
			return e;
		}
		/// <summary>
		/// Same two-field mapping for the general document contract. The compiler picks this
		/// overload or the one above from the argument's static type.
		/// </summary>
		private static AlneDex.ExternalIntegration.Entities.Connect.DocumentSimpleExternalIntegration TransformDocumentSimple(Fenlalio.CommonLibrary.Services.Contracts.Documents.DocumentDataContract doc) {
			AlneDex.ExternalIntegration.Entities.Connect.DocumentSimpleExternalIntegration e = new AlneDex.ExternalIntegration.Entities.Connect.DocumentSimpleExternalIntegration();
		


			e.UniqueIdentifier = doc.UniqueIdentifier;
		

			e.Name = doc.Name;
		
			return e;
		}
		/// <summary>
		/// Copies the six company-group fields one to one. Percentage and IsLeader are not checked,
		/// so values are passed on exactly as received.
		/// </summary>
		private static AlneDex.ExternalIntegration.Entities.Connect.CompanyGroupDataExternalIntegration TransformCompanyGroupForReply(AlneDex.Services.Marketplace.Contracts.TenderingSupport.ConnectCompanyGroupDataUpdateDataContract companyGroupData) {
			AlneDex.ExternalIntegration.Entities.Connect.CompanyGroupDataExternalIntegration e = new AlneDex.ExternalIntegration.Entities.Connect.CompanyGroupDataExternalIntegration();
		


			e.CompanyIdentifier = companyGroupData.CompanyIdentifier;
		

			e.CompanyLocation = companyGroupData.CompanyLocation;
		

			e.CompanyName = companyGroupData.CompanyName;
		

			e.IsLeader = companyGroupData.IsLeader;
		

			e.Percentage = companyGroupData.Percentage;
		

			e.CompanyCode = companyGroupData.CompanyCode;
		
			return e;
		}
		/// <summary>
		/// Appends to, and then returns, the same list the caller passes in, rather than creating a
		/// new one. Callers can therefore collect into an existing list, and the nested calls fill
		/// each line's own Lines. At the top level oldLines is walked directly, while for children
		/// only ExistingEntities.Items is read.
		/// </summary>
		private static Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.LineQuestionExternalIntegration> GetAllLines(Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.LineQuestionExternalIntegration> lines, Fenlalio.CommonLibrary.Collections.CustomList<AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateUpdateDataContract> oldLines) {
			foreach(AlneDex.Services.Marketplace.Contracts.TenderingSupport.DataSheetLineToIntegrateUpdateDataContract oldLine in oldLines) {
				AlneDex.ExternalIntegration.Entities.Connect.LineQuestionExternalIntegration lineData = new AlneDex.ExternalIntegration.Entities.Connect.LineQuestionExternalIntegration();
		


				// Reverse of the name-based enum conversion in AddLines. It has the same need for
				// matching member names in both enums.
				lineData.LineType = (ExternalIntegrationEntities.LineTypesEnum)System.Enum.Parse(typeof(ExternalIntegrationEntities.LineTypesEnum), System.Enum.GetName(typeof(LineTypesDataContract), oldLine.LineType));
		

				lineData.RequestInternalReference = oldLine.RequestInternalReference;
		

				lineData.Unit = oldLine.Unit;
		

				lineData.LeadTime = oldLine.LeadTime;
		

				lineData.Quantity = oldLine.Quantity;
		

				lineData.CeilingPrice = oldLine.CeilingPrice;
		

				lineData.MinimumBid = oldLine.MinimumBid;
		

				lineData.MinimumBidPerc = oldLine.MinimumBidPerc;
		

				lineData.CostPrice = oldLine.CostPrice;
		

				lineData.SalesPrice = oldLine.SalesPrice;
		

				lineData.ReplyInternalReference = oldLine.ReplyInternalReference;
		

				lineData.Reference = oldLine.Reference;
		

				lineData.LineDiscountPercentage = oldLine.LineDiscountPercentage;
		

				lineData.ReplyPrice = oldLine.ReplyPrice;
		

				lineData.ReplyPriceTotal = oldLine.ReplyPriceTotal;
		

				lineData.VAT = oldLine.VAT;
		

				lineData.TotalPriceVAT = oldLine.TotalPriceVAT;
		

				lineData.Description = oldLine.Description;
		

				lineData.CeilingPriceTotal = oldLine.CeilingPriceTotal;
		

				lineData.CostPriceTotal = oldLine.CostPriceTotal;
		

				lineData.SalesPriceTotal = oldLine.SalesPriceTotal;
		

				lineData.TotalLowestPrice = oldLine.TotalLowestPrice;
		

				lineData.CategoryCode = oldLine.CategoryCode;
		

				lines.Add(lineData);
				// Sub-lines are appended into lineData.Lines after lineData has already been added
				// to the parent list, so the nested structure mirrors oldLines. oldLine.Lines being
				// non-null is the only check; its ExistingEntities is read without a null test.
				if(oldLine.Lines != null)
					GetAllLines(lineData.Lines, oldLine.Lines.ExistingEntities.Items);
			}
			return lines;
		}
		/// <summary>
		/// Maps each listed categorization identifier to a fixed string key. For example,
		/// UNSPSC_GROUP gives "UnspscGroup" and CPV_ADDITIONAL_OBJECT gives "AdditionalItem". The
		/// strings are used exactly as written here, so a change to one alters what callers
		/// receive.
		/// </summary>
		private static string TranslateCategorizationIdentifier(ConnectMapper.CategorizationIdentifierEnum identifier) {
			switch(identifier) {				case ConnectMapper.CategorizationIdentifierEnum.CPV_MAIN_OBJECT : return "CpvMain";
				case ConnectMapper.CategorizationIdentifierEnum.CPV_SUPPLEMENTARY_OBJECT : return "CpvSupMain";
				case ConnectMapper.CategorizationIdentifierEnum.CPV_ADDITIONAL_OBJECT : return "AdditionalItem";
				case ConnectMapper.CategorizationIdentifierEnum.CPV_ADDITIONAL_MAIN_ITEM : return "CpvAdditionalItem";
				case ConnectMapper.CategorizationIdentifierEnum.CPV_ADDITIONAL_SUPPLEMENTAY_ITEM : return "CpvSupAdditionalItem";
				case ConnectMapper.CategorizationIdentifierEnum.VORCAT_MAIN_OBJECT : return "VorcatMain";
				case ConnectMapper.CategorizationIdentifierEnum.NIPEZ_MAIN_OBJECT : return "NipezCat";
				case ConnectMapper.CategorizationIdentifierEnum.CPV_ADDITIONAL_PARENT : return "AdditionalParent";
				case ConnectMapper.CategorizationIdentifierEnum.UNSPSC_MAIN_OBJECT : return "UnspscMain";
				case ConnectMapper.CategorizationIdentifierEnum.UNSPSC_GROUP : return "UnspscGroup";
				case ConnectMapper.CategorizationIdentifierEnum.SOA_MAIN_OBJECT : return "SoaMain";
				case ConnectMapper.CategorizationIdentifierEnum.SOA_ADDITIONAL_OBJECT : return "SoaAdditionalItem";
				case ConnectMapper.CategorizationIdentifierEnum.SOA_ADDITIONAL_PARENT : return "SoaAdditionalParent";
				case ConnectMapper.CategorizationIdentifierEnum.SOA_ADDITIONAL_MAIN_ITEM : return "SoaAdditionalMainItem";
				case ConnectMapper.CategorizationIdentifierEnum.PCR_MAIN_OBJECT : return "PcrMain";
				case ConnectMapper.CategorizationIdentifierEnum.PCR_SUPPLEMENTARY_OBJECT : return "PcrSupMain";
				// Any enum value without a case, including a number cast to the enum that matches
				// no member, yields null rather than an exception. Callers must handle a null key.
				default: return null;
			}
		}
		/// <summary>
		/// Creates the outgoing request with BusinessTransaction.CurrentContext as it is at the
		/// moment of the call, so the context of the running transaction travels with the message.
		/// Only ProcedureId is taken from the input. Input and its ProcedureRequestSearchObject are
		/// dereferenced without null tests.
		/// </summary>
		public static AlneDex.Services.Marketplace.Contracts.Tendering.GetProcedureRequestConnectRequestMessage MapGetProcedureRequest(AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions.GetProcedureRequestInfoBusinessTransactionInput Input) {
			AlneDex.Services.Marketplace.Contracts.Tendering.GetProcedureRequestConnectRequestMessage requestMessage = new AlneDex.Services.Marketplace.Contracts.Tendering.GetProcedureRequestConnectRequestMessage(Fenlalio.CommonLibrary.BusinessTransactions.BusinessTransaction.CurrentContext);
		


			requestMessage.ProcedureId = Input.ProcedureRequestSearchObject.ProcedureId;
		
			return requestMessage;
		}
	}
}
#pragma warning restore 1591
