namespace ExternalIntegration.ConnectModule.v1
{
	using System.ServiceModel;
	using Fenlalio.CommonLibrary;
	using Fenlalio.CommonLibrary.Collections;
	using Fenlalio.CommonLibrary.Entities;
	using Fenlalio.Translator.Services.Contracts;
	using Fenlalio.CommonLibrary.Services.Contracts;
	using Fenlalio.CommonLibrary.Services.Contracts.Documents;
	using Fenlalio.CommonLibrary.SOA;
	using Fenlalio.CommonLibrary.BusinessTransactions;
	using Fenlalio.Translator.Services.Contracts.Core;
	using AlneDex.ExternalIntegration.Entities.Connect.BusinessTransactions;
	using AlneDex.ExternalIntegration.Entities.Connect;
	using AlneDex.Services.Community.Contracts;
	using AlneDex.Services.Marketplace.Contracts.ExternalIntegration;
	using AlneDex.Services.Marketplace.Contracts.Tendering;
	using AlneDex.Services.Marketplace.Contracts.Outsourcing;
	using AlneDex.Services.Marketplace.Contracts.Directory;
	using AlneDex.ExternalIntegration.Entities.Outsourcing;
	using AlneDex.ExternalIntegration.Entities.Company;
	using AlneDex.ExternalIntegration.Entities.Tendering;
	using AlneDex.ExternalIntegration.Entities;
	using ExternalIntegration.ExternalIntegratorHelper.v1.Desman;
	using System.Linq.Expressions;
	using AlneDex.Entities.Marketplace.Document;
	using AlneDex.ExternalIntegration.Entities.Connect.DataValidation;
	using Fenlalio.CommonLibrary.Data.Validation;
	using AlneDex.CommonBusiness.Services.Contracts;
	using AlneDex.Entities.CommonBusiness;

	/// <summary>
	/// Connection handler class. It keeps no state of its own.
	/// </summary>
	public class ConnectHandler
	{

		#region By Convention Methods

		/// <summary>
		/// Protected initialisation hook under the "By Convention Methods" region. The body is
		/// empty, so calling it has no effect, and code that depends on that convention keeps
		/// working if it stays present with this signature.
		/// </summary>
		protected void Initialize()
		{

		}

		#endregion By Convention Methods

	}
}
