namespace FENBENOR.IAP
{
	/// <summary>
	/// Outcome of a receipt check.
	/// </summary>
	public enum ValidationStatus
	{
		Valid,
		Invalid
	}
}
