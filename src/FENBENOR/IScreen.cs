/*
 * Lifecycle contract for a screen on a stack: init, being added with parameters, being removed,
 * and becoming visible or hidden.
 */
namespace FENBENOR
{
	public interface IScreen
	{
		void Init ();
		void AddedToStack (ScreenParams paramz);		
		void RemovedFromStack ();

		void BecameVisible ();
		void BecameHidden ();
	}
}
