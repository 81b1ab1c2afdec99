using System;
using UnityEngine.Purchasing;

namespace FENBENOR.IAP
{
	/// <summary>
	/// Passes every receipt, for builds without a validation server.
	/// </summary>
	public class EmptyReceiptValidator : IReceiptValidator
	{
		public void Validate(Product product, Action<ValidationStatus> onValidation)
		{
			onValidation(ValidationStatus.Valid);
		}
	}
}
