/*
 * Contract for publishing typed events, with or without a payload, and for registering and
 * removing subscriber objects.
 */
namespace Atlas
{
	public interface IEventAggregator
	{
	    void PublishEvent<TEventType>();
	    void PublishEvent<TEventType>(TEventType eventToPublish);
	    void SubscribeEvent(object subscriber);
	    void UnsubscribeEvent(object subscriber);
	}
}
