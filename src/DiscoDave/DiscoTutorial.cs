/*
 * Runs the in-game tutorial as a fixed sequence of event/action steps fed into an EventedTutorial.
 * An incoming event advances the sequence only if it matches the next expected step. That step's
 * action pushes or pops a tutorial screen and sets the game speed to 0 or 1. If GameStarted
 * arrives partway through, the sequence is rebuilt so the tutorial begins again from the first
 * step. The final step marks the tutorial as played in the profile.
 */
using FENBENOR;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DiscoDave
{
    public class DiscoTutorial : ITutorial
    {
        private Game _game;
        private Coroutines _coroutines;
        private ScreenStack _screenStack;
        private PlayerProfile _playerProfile;

        private EventedTutorial _eventedTutorial;

        public DiscoTutorial(Game game, PlayerProfile playerProfile, ScreenStack screenStack, Coroutines coroutines) {
            _game = game;
            _playerProfile = playerProfile;
            _screenStack = screenStack;
            _coroutines = coroutines;

            _eventedTutorial = new EventedTutorial(TutorialSteps());
        }

        /// <summary>
        /// Creates new step objects and closures on every call, which lets Consume restart with a
        /// fresh queue.
        /// </summary>
        private IEnumerable<TutorialStep> TutorialSteps() {
            Action doNothing = () => { };

            var initialScreen = new TutorialStep(
                TutorialEvents.GameStarted,
                ShowScreen(Screens.TutorialControls, false)
            );

            var daveStarted = new TutorialStep(
                TutorialEvents.DaveMoved,
                PopScreen(true)
            );

            // Steps whose action is doNothing act only as gates: the sequence waits for that event
            // before the following step can match.
            var daveHitGround = new TutorialStep(
                TutorialEvents.DaveHitGround,
                doNothing
            );

            var daveIsHigh = new TutorialStep(
                TutorialEvents.DaveAtMaxHeight,
                ShowScreen(Screens.TutorialRules, true)
            );

            var daveIsWaiting = new TutorialStep(
                TutorialEvents.TutorialColorTimeout,
                doNothing
            );

            var userSwipes = new TutorialStep(
                TutorialEvents.UserSwiped,
                PopScreen(true)
            );

            // DaveAtMaxHeight is used three times. Only the head of the queue is checked, so each
            // occurrence fires only at its own stage.
            var daveIsHighAfterColor = new TutorialStep(
                TutorialEvents.DaveAtMaxHeight,
                ShowCombos
            );

            var daveIsWaitingAfterCombos = new TutorialStep(
                TutorialEvents.TutorialComboTimeout,
                doNothing
            );

            var userReadCombos = new TutorialStep(
                TutorialEvents.UserSwiped,
                CloseCombos
            );

            var daveIsHighAfterCombos = new TutorialStep(
                TutorialEvents.DaveAtMaxHeight,
                doNothing
            );

            var userFinishesTutorial = new TutorialStep(
                TutorialEvents.UserSwiped,
                () => {
                    _playerProfile.PlayedTutorial = true;
                }
            );

            // Array order is the order in which events must arrive; reordering changes which
            // screen each event opens or closes.
            return new TutorialStep[] {
                initialScreen,
                daveStarted,
                daveHitGround,
                daveIsHigh,
                daveIsWaiting,
                userSwipes,
                daveIsHighAfterColor,
                daveIsWaitingAfterCombos,
                userReadCombos,
                daveIsHighAfterCombos,
                userFinishesTutorial
            };
        }

        private Action ShowScreen(ScreenId id, bool pauseGame) {
            return () =>  {
                _screenStack.Push(id, new ScreenParams());
                // A speed of 0 pauses and 1 resumes; every transition passes 0.5f as the second
                // argument.
                _game.SetSpeed(pauseGame? 0: 1, 0.5f);
            };
        }

        private Action PopScreen(bool unpauseGame) {
            return () => {
                _screenStack.Pop();
                _game.SetSpeed(unpauseGame? 1: 0, 0.5f);
            };
        }

        private void ShowCombos() {
            _screenStack.Push(Screens.TutorialCombos, new ScreenParams());
            _game.SetSpeed(0f, 0.5f);
            _game.TriggerComboHint();
        }
        private void CloseCombos() {
            _screenStack.Pop();
            _game.SetSpeed(1f, 0.5f);
            _game.CloseComboHint();
        }

        public void Consume(TutorialEvent evnt)
        {
            // Retry only when the tutorial is partly done. Count equals Length before the first
            // step and 0 after the last, so the first GameStarted is consumed normally and a
            // finished tutorial is never restarted. For example, with 11 steps and 7 left,
            // GameStarted rebuilds the queue.
            var shouldRetry = _eventedTutorial.Count < _eventedTutorial.Length &&
                                _eventedTutorial.Count > 0 && 
                                evnt.Equals(TutorialEvents.GameStarted);

            if (shouldRetry) {
                _eventedTutorial = new EventedTutorial(TutorialSteps());
            }

            // After a rebuild, the same GameStarted is consumed by the new queue, so it shows the
            // controls screen again.
            _eventedTutorial.Consume(evnt);
        }
    }
}
