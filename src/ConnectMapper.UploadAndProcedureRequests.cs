/*
 * Converts between entity and service-contract shapes for two flows: an upload-document input
 * becomes a request message bound to the current business transaction context, and marketplace
 * procedure request contracts become ProcedureRequestExternalIntegrationObject entities. The
 * procedure mappers come in two forms: one walks a list of contracts, and one maps a single
 * query-result row. The list mapper also splits each procedure's SIIF items into CDP and non-CDP
 * lists through TransformListOfSIIFIntegrationItemUpdateDataContract. Every method is static and
 * keeps no shared state, so calls can happen in any order.
 */
using System;
using System.Linq;

namespace ExternalIntegration.ConnectModule.v1
{
  //<summary>
  //Maps data between entities and service contracts.
  //</summary>
  public static partial class ConnectMapper
  {
      #region Business Transactions

      /// <summary>
      /// Transforms instance of the UploadDocumentBusinessTransactionInput class of the entity structure to the instance of the UploadDocumentExternalIntegrationRequestMessage of the service contract structure.
      /// </summary>
      /// <param Name="Input">Instance of the UploadDocumentBusinessTransactionInput class to transform.</param>
      public static AlneDex.BLTemplate.Services.Contracts.Tendering.UploadDocumentExternalIntegrationRequestMessage TransformUploadDocuments(AlneDex.ExternalIntegration.Entities.ConnectFiles.BusinessTransactions.UploadDocumentBusinessTransactionInput Input)
        {
          // The message takes whatever BusinessTransaction.CurrentContext holds when this method
          // runs, so the result is tied to the caller's current transaction context.
          AlneDex.BLTemplate.Services.Contracts.Tendering.UploadDocumentExternalIntegrationRequestMessage ret = new AlneDex.BLTemplate.Services.Contracts.Tendering.UploadDocumentExternalIntegrationRequestMessage(Fenlalio.CommonLibrary.BusinessTransactions.BusinessTransaction.CurrentContext);
          ret.ProcedureReference = Input.Reference;
          ret.FileName = Input.FileName;
          ret.FileDescription = Input.FileDescription;
          // The contract's FileId is filled from the input's FilePath, so the path value is what
          // identifies the file downstream.
          ret.FileId = Input.FilePath;
          // Length is read through .Value with no check first, so the input is expected to carry a
          // length before it reaches this mapper.
          ret.Size = Input.Length.Value;
          // The choice is turned into its member name and parsed back into
          // UploadDocumentChoiceEnum, and then cast to the contract enum, which carries the
          // numeric value across rather than matching by name. A value with no defined name makes
          // Enum.GetName return null, and Enum.Parse then throws.
          ret.DocumentUploadType = (Fenlalio.CommonLibrary.Services.Contracts.Documents.DocumentUploadTypeExternalIntegrationDataContract)Enum.Parse(typeof(AlneDex.ExternalIntegration.Entities.Connect.UploadDocumentChoiceEnum), Enum.GetName(typeof(AlneDex.ExternalIntegration.Entities.Connect.UploadDocumentChoiceEnum), Input.UploadDocumentChoice));
          ret.IsPublic = Input.IsPublic;
          ret.IsPaid = Input.IsPaid;
          return ret;
        }

        //<summary>
        //Transforms instance of the CustomListDataContract<ProcedureRequestConnectDataContract> class of the service contract structure to the instance of the EntityList<ProcedureRequestExternalIntegrationObject> in the entity structure.
        //</summary>
        //<param Name="procedureRequests">Instance of the CustomListDataContract<ProcedureRequestConnectDataContract> class to transform</param>
        public static Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject> TransformGetProcedureRequest(Fenlalio.CommonLibrary.SOA.CustomListDataContract<AlneDex.Services.Marketplace.Contracts.Tendering.ProcedureRequestConnectDataContract> procedureRequests)
        {
          // The list is built before the null check, but a null argument still returns null and
          // not an empty list. An argument whose Items is empty returns an empty list.
          Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject> procedureRequestList = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject>();

          if (procedureRequests == null)
            return null;

          foreach (var procedure in procedureRequests.Items)
          {
            var marketplaceItem = new AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject();
            // ConnectProcedure is dereferenced with no null check, so every entry in Items must
            // carry one.
            marketplaceItem.Code = procedure.ConnectProcedure.Code;
            marketplaceItem.ReqCode = procedure.ConnectProcedure.ReqCode;
            marketplaceItem.ProcedureDescription = procedure.ConnectProcedure.ProcedureDescription;
            marketplaceItem.CompanyProcedureCode = procedure.ConnectProcedure.CompanyProcedureCode;
            marketplaceItem.TypeOfContract = procedure.ConnectProcedure.TypeOfContract;
            marketplaceItem.TypeOfContractReason = procedure.ConnectProcedure.TypeOfContractReason;
            marketplaceItem.TypeOfProcedure = procedure.ConnectProcedure.TypeOfProcedure;
            marketplaceItem.Status = procedure.ConnectProcedure.Status;
            // Both SIIF lists start empty, so a procedure without SIIF items yields empty lists
            // rather than null.
            marketplaceItem.SIIFItemsCDP = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.SIIFIntegrationItemConnect>();
            marketplaceItem.SIIFItemsAVF = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.SIIFIntegrationItemConnect>();
            // Items are split only when SIIFItems exists and its ExistingEntities.Items is
            // non-null and has at least one entry. Otherwise both lists stay empty.
            if (procedure.ConnectProcedure.SIIFItems != null && procedure.ConnectProcedure.SIIFItems.ExistingEntities.Items != null &&
                procedure.ConnectProcedure.SIIFItems.ExistingEntities.Items.Any())
            {
                // Null entries are dropped from both partitions. An entry whose ItemType is CDP
                // goes to the CDP list, and every other non-null entry goes to the AVF list. For
                // example, [CDP, other, null, CDP] gives two CDP items and one AVF item.
                var CDPItems = procedure.ConnectProcedure.SIIFItems.ExistingEntities.Items.Where(x => x != null && x.ItemType == Fenlalio.CommonLibrary.Services.Contracts.Common.ItemTypeEnumDataContract.CDP).ToList();
                var AVFItems = procedure.ConnectProcedure.SIIFItems.ExistingEntities.Items.Where(x => x != null && x.ItemType != Fenlalio.CommonLibrary.Services.Contracts.Common.ItemTypeEnumDataContract.CDP).ToList();
                // Each partition is converted separately with a null second argument, and the
                // results are appended to the matching list.
                var CDPEntity = TransformListOfSIIFIntegrationItemUpdateDataContract(CDPItems, null);
                if (marketplaceItem.SIIFItemsCDP == null)
                {
                    marketplaceItem.SIIFItemsCDP = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.SIIFIntegrationItemConnect>();
                }
                marketplaceItem.SIIFItemsCDP.AddRange(CDPEntity);
                var AVFEntity = TransformListOfSIIFIntegrationItemUpdateDataContract(AVFItems, null);
                if (marketplaceItem.SIIFItemsAVF == null)
                {
                    marketplaceItem.SIIFItemsAVF = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.SIIFIntegrationItemConnect>();
                }
                marketplaceItem.SIIFItemsAVF.AddRange(AVFEntity);
            }
            // The remaining scalar fields, the company ones included, are copied straight from
            // ConnectProcedure after the SIIF lists are filled.
            marketplaceItem.BasePrice = procedure.ConnectProcedure.BasePrice;
            marketplaceItem.OpeningRepliesDate = procedure.ConnectProcedure.OpeningRepliesDate;
            marketplaceItem.AwardDecisionMeetingDate = procedure.ConnectProcedure.AwardDecisionMeetingDate;
            marketplaceItem.CompanyNIT = procedure.ConnectProcedure.CompanyNIT;
            marketplaceItem.CompanyName = procedure.ConnectProcedure.CompanyName;
            marketplaceItem.CompanyPCI = procedure.ConnectProcedure.CompanyPCI;
            // Entries are added in the order of Items, so the output keeps the input order one for
            // one.
            procedureRequestList.Add(marketplaceItem);
          }
          return procedureRequestList;
        }

        //<summary>
        //Transforms instance of the GetProceduresRequestsByCompanyCodeQueryResultSetDataContract class of the service contract structure to the instance of the ProcedureRequestExternalIntegrationObject in the entity structure.
        //</summary>
        //<param Name="procedureRequestQueryResult">Instance of the GetProceduresRequestsByCompanyCodeQueryResultSetDataContract class to transform</param>
        public static AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject TransformGetProceduresRequestsQueryResult(AlneDex.Services.Marketplace.Contracts.Tendering.GetProceduresRequestsByCompanyCodeQueryResultSetDataContract procedureRequestQueryResult)
        {
          // As in the list mapper, the object is created before the null check, and a null row
          // returns null.
          AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject marketplaceItem = new AlneDex.ExternalIntegration.Entities.Connect.ProcedureRequestExternalIntegrationObject();

          if (procedureRequestQueryResult == null)
              return null;

          marketplaceItem.Code = procedureRequestQueryResult.Code;
          marketplaceItem.ReqCode = procedureRequestQueryResult.ReqCode;
          // Several source fields have different names here: Description fills
          // ProcedureDescription, Reference fills CompanyProcedureCode, and
          // JustificationTypeOfContract fills TypeOfContractReason.
          marketplaceItem.ProcedureDescription = procedureRequestQueryResult.Description;
          marketplaceItem.CompanyProcedureCode = procedureRequestQueryResult.Reference;
          marketplaceItem.TypeOfContract = procedureRequestQueryResult.TypeOfContract;
          marketplaceItem.TypeOfContractReason = procedureRequestQueryResult.JustificationTypeOfContract;
          marketplaceItem.TypeOfProcedure = procedureRequestQueryResult.TypeOfProcedure;
          marketplaceItem.Status = procedureRequestQueryResult.Status;
          // A query row carries no SIIF items, so both lists are always returned empty from this
          // mapper.
          marketplaceItem.SIIFItemsCDP = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.SIIFIntegrationItemConnect>();
          marketplaceItem.SIIFItemsAVF = new Fenlalio.CommonLibrary.Entities.EntityList<AlneDex.ExternalIntegration.Entities.Connect.SIIFIntegrationItemConnect>();
          marketplaceItem.BasePrice = procedureRequestQueryResult.BasePrice;
          marketplaceItem.OpeningRepliesDate = procedureRequestQueryResult.OpeningRepliesDate;
          marketplaceItem.AwardDecisionMeetingDate = procedureRequestQueryResult.AwardDecisionMeetingDate;
          // CompanyNIT, CompanyName and CompanyPCI are not set here, unlike in the list mapper, so
          // they keep whatever the new object starts with.
          return marketplaceItem;
      }
      #endregion
  }

}
