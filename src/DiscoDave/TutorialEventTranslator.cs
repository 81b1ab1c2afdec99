/*
 * Maps character events to tutorial events through a fixed table built once in the static
 * constructor. Character events missing from the table translate to TutorialEvents.Empty.
 */
using System.Collections.Generic;

namespace DiscoDave
{
    public static class TutorialEventTranslator
    {
        private static Dictionary<CharacterEvent, TutorialEvent> _characterEvents;

        static TutorialEventTranslator()
        {
            _characterEvents = new Dictionary<CharacterEvent, TutorialEvent>();
            // Dictionary.Add throws on a duplicate key, so each character event can appear only
            // once in the table.
            _characterEvents.Add(CharacterEvent.DaveHitGround, TutorialEvents.DaveHitGround);
            _characterEvents.Add(CharacterEvent.DaveAtMaxHeight, TutorialEvents.DaveAtMaxHeight);
            _characterEvents.Add(CharacterEvent.DaveMoved, TutorialEvents.DaveMoved);
        }

        public static TutorialEvent Translate(CharacterEvent cevent)
        {
            TutorialEvent evnt;
            // TryGetValue overwrites the output with default on a miss, so a miss is given Empty
            // after it.
            if (!_characterEvents.TryGetValue(cevent, out evnt))
                evnt = TutorialEvents.Empty;
            return evnt;
        }
    }
}
