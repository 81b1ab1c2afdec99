/*
 * Tutorial that ignores every event, used where no tutorial should run.
 */
namespace DiscoDave
{
    public class EmptyTutorial: ITutorial
    {
        public EmptyTutorial() {}

        public void Consume(TutorialEvent evnt) {
        }
    }
}
