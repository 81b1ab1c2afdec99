/*
 * Defines tutorial events as named values, steps that pair an event with an action, and a
 * queue-driven tutorial that runs its steps strictly in order. EventedTutorial checks each
 * incoming event against the head step only. A match runs that step's action and then removes the
 * step; any other event is ignored. Length and Count let callers tell an untouched, partly done or
 * finished sequence apart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DiscoDave
{
    public struct TutorialEvent : IEquatable<TutorialEvent>
    {
        private string _name;

        public TutorialEvent(string name) {
            _name = name;
        }

        public bool Equals(TutorialEvent other) {
            // Events are equal when their names are equal as strings, so separately constructed
            // events with the same name match.
            return _name.Equals(other._name);
        }
    }

    public static class TutorialEvents
    {
        public static TutorialEvent Empty = new TutorialEvent(string.Empty);
        public static TutorialEvent GameStarted = new TutorialEvent("game-started");
        public static TutorialEvent DaveHitGround = new TutorialEvent("dave-hit-ground");
        public static TutorialEvent DaveAtMaxHeight = new TutorialEvent("dave-is-high");
        public static TutorialEvent DaveMoved = new TutorialEvent("dave-moved");
        public static TutorialEvent UserSwiped = new TutorialEvent("user-swiped");
        public static TutorialEvent TutorialColorTimeout = new TutorialEvent("color-timeout");
        public static TutorialEvent TutorialComboTimeout = new TutorialEvent("combo-timeout");
    }

    public struct TutorialStep
    {
        public TutorialStep(TutorialEvent evnt, Action action) : this() {
            TutorialEvent = evnt;
            Action = action;
        }

        public TutorialEvent TutorialEvent { get; private set; }
        public Action Action { get; private set; }
    }

    public class EventedTutorial : ITutorial
    {
        private Queue<TutorialStep> _expectedEvents;

        public EventedTutorial(IEnumerable<TutorialStep> handlers)
        {
            _expectedEvents = new Queue<TutorialStep>(handlers);
            // handlers is enumerated twice, by the queue and by Count(), so it must yield the same
            // steps both times.
            Length = handlers.Count();
        }

        public int Length { get; private set; }

        public int Count {
            get {
                return _expectedEvents.Count;
            }
        }

        public void Consume(TutorialEvent evnt)
        {
            // Once every step has run, further events do nothing.
            if (_expectedEvents.Count > 0) {
                var expected = _expectedEvents.Peek();
                if (expected.TutorialEvent.Equals(evnt)) {
                    // The action runs before the dequeue, so if it throws, the step stays at the
                    // head and can match again.
                    expected.Action.Invoke();
                    _expectedEvents.Dequeue();
                }
            }
        }
    }
}
