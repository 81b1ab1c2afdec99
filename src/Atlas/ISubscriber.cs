/*
 * Contract for handling events of one type; a class can implement it for several event types.
 */
namespace Atlas
{
	public interface ISubscriber<TEventType>
	{
	    void OnEventHandler(TEventType e);
	}
}
