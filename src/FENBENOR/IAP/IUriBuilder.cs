/*
 * Contract for building a URI string from a purchase transaction id.
 */
namespace FENBENOR.IAP
{
	public interface IUriBuilder
	{
		string Build(string transactionId);
	}
}
