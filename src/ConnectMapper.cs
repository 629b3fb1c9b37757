/*
 * Maps the get-messages operation in both directions between the external integration shapes and
 * the connect module's service contracts. The first method builds a request message tied to the
 * current business transaction context from the caller's input. The second turns the service's
 * returned message contracts into external integration objects. The two methods share no state.
 * Message states and types reach the external enums by member name, so each name must exist on
 * both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlneDex.ExternalIntegration.Entities.Connect;
using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
using AlneDex.Services.Marketplace.Contracts.Tendering;
using Fenlalio.CommonLibrary.Entities;
using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;

namespace ExternalIntegration.ConnectModule.v1
{
    /// <summary>
    /// Maps the connect module operation data
    /// </summary>
    public static partial class ConnectMapper
    {

        #region GetMessages

        /// <summary>
        /// Maps the get messages input into the connect request message
        /// </summary>
        /// <param name="Input">Input that identifies the messages to get</param>
        /// <returns>The connect request message</returns>
        public static GetMessagesConnectRequestMessage MapGetMessages(GetMessagesBusinessTransactionInput Input)
        {
            // The request takes the current business transaction context; Input and
            // GetMessagesObject are dereferenced without a null check.
            GetMessagesConnectRequestMessage r = new GetMessagesConnectRequestMessage(Fenlalio.CommonLibrary.BusinessTransactions.BusinessTransaction.CurrentContext)
            {
                ProcedureReference = Input.GetMessagesObject.ProcedureReference,
            };

            // MessageType is set only when supplied, otherwise the request keeps its own value;
            // this cast converts by underlying value, unlike the name-based conversion in
            // TransformMessages.
            if (Input.GetMessagesObject.MessageType != null)
            {
                r.MessageType = (Fenlalio.CommonLibrary.Services.Contracts.Messages.MessageTypeDataContract)Input.GetMessagesObject.MessageType;
            }

            // PageFrom and PageTo are nullable; one that is not given leaves the request's own
            // default, as MessageType does.
            r.PageFrom = Input.GetMessagesObject.PageFrom ?? r.PageFrom;
            r.PageTo = Input.GetMessagesObject.PageTo ?? r.PageTo;

            return r;
        }

        /// <summary>
        /// Maps the get messages result into external integration messages
        /// </summary>
        /// <param name="messages">Messages returned by the service</param>
        public static EntityList<MessageExternalIntegrationObject> TransformMessages(List<GetMessageConnectDataContract> messages)
        {
            // Messages are added in input order, so an empty input list gives an empty result.
            EntityList<MessageExternalIntegrationObject> list = new EntityList<MessageExternalIntegrationObject>();

            MessageExternalIntegrationObject newMessage;
            // A null messages list makes this foreach throw a NullReferenceException.
            foreach (var item in messages)
            {
                // For MessageState and MessageType, Enum.GetName finds the member name in the
                // data-contract enum and Enum.Parse looks up that same name in the external enum,
                // so a member called Read maps to Read whatever its number. An unnamed value
                // throws ArgumentNullException, and a name the external enum lacks throws
                // ArgumentException.
                newMessage = new MessageExternalIntegrationObject
                {
                    ProcedureReference = item.ProcedureReference,
                    FromCompany = item.FromCompany,
                    FromUser = item.FromUser,
                    MessageDate = item.MessageDate,
                    MessageReference = item.MessageReference,
                    MessageState = (MessageStatesExternalIntegrationEnum)Enum.Parse(typeof(MessageStatesExternalIntegrationEnum), Enum.GetName(typeof(Fenlalio.CommonLibrary.Services.Contracts.Messages.MessageStateDataContract), item.MessageState)),
                    MessageType = (MessageTypesExternalIntegrationEnum)Enum.Parse(typeof(MessageTypesExternalIntegrationEnum), Enum.GetName(typeof(Fenlalio.CommonLibrary.Services.Contracts.Messages.MessageTypeDataContract), item.MessageType)),
                    Subject = item.Subject,
                    Body = item.Body,
                };

                // Each recipient, attachment and signature list is created even when the source is
                // null, so callers get an empty list rather than null.
                newMessage.ToRecipients = new EntityList<RecipientObject>();
                if (item.ToRecipients != null)
                {
                    // Only ExistingEntities.Items is read, and only each item's Recipient is
                    // copied.
                    foreach (var addrItem in item.ToRecipients.ExistingEntities.Items)
                    {
                        newMessage.ToRecipients.Add(new RecipientObject() { Recipient = addrItem.Recipient });
                    }
                }

                newMessage.Attachments = new EntityList<DocumentSimpleExternalIntegration>();
                if (item.Attachments != null)
                {
                    foreach (var docItem in item.Attachments.ExistingEntities.Items)
                    {
                        newMessage.Attachments.Add(TransformDocumentSimple(docItem));
                    }
                }

                // Signatures are converted the same way as attachments but kept in their own list.
                newMessage.Signatures = new EntityList<DocumentSimpleExternalIntegration>();
                if (item.Signatures != null)
                {
                    foreach (var docItem in item.Signatures.ExistingEntities.Items)
                    {
                        newMessage.Signatures.Add(TransformDocumentSimple(docItem));
                    }
                }

                // The message is added only after all three of its lists are filled.
                list.Add(newMessage);
            }

            return list;
        }

        #endregion
    }
}
