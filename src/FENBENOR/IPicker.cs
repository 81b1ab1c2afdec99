/*
 * Contract that picks one item of type T on each call.
 */
namespace FENBENOR
{
	public interface IPicker<T>
	{
		T Pick();
	}
}
