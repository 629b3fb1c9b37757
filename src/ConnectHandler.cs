/*
 * Declares an empty handler class whose only member is a protected, parameterless Initialize
 * method; the imported service, translator and marketplace namespaces are not used by anything in
 * the class.
 */
namespace ExternalIntegration.ConnectModule.v1
{
	using System.ServiceModel;
	using Fenlalio.CommonLibrary.Collections;
	using Fenlalio.CommonLibrary.Entities;
	using Fenlalio.CommonLibrary.Services.Contracts.Documents;
	using Fenlalio.CommonLibrary.SOA;
	using Fenlalio.CommonLibrary.BusinessTransactions;
	using Fenlalio.Translator.Services.Contracts.Core;
	using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
	using AlneDex.ExternalIntegration.Entities.Connect;
	using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
	using AlneDex.Services.Marketplace.Contracts.Tendering;
	using System.Linq.Expressions;

	public class ConnectHandler
	{

		#region By Convention Methods

		/// <summary>
		/// The body is empty, so calling it changes no state.
		/// </summary>
		protected void Initialize()
		{

		}

		#endregion By Convention Methods

	}
}
