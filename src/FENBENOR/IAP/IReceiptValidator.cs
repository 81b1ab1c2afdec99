/*
 * Contract for validating a purchased product's receipt; the result arrives as a ValidationStatus
 * through a callback.
 */
using System;
using UnityEngine.Purchasing;

namespace FENBENOR.IAP
{
	public interface IReceiptValidator
	{
		void Validate(Product product, Action<ValidationStatus> onValidation);
	}
}
