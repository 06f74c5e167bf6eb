/*
 * Queues game-state additions and removals into Game1's static pending lists and raises a flag for
 * each kind. It can also switch on updating and drawing for a state found by its exact runtime
 * type.
 */
using System;

namespace MakeItRain
{
    public static class GameStateManager
    {
        public static void AddState(GameState GS)
        {
            Game1.gameStateAdded = true;
            Game1.gameStatesToAdd.Add(GS);
        }

        public static bool enableGameState(Type type)
        {
            try
            {
                // Matches on the exact runtime type, so a subclass of type does not match, and the
                // list is searched once per line. Any exception gives false, including a
                // NullReferenceException if no state is returned.
                Extensions.Find<GameState>(Game1.gameStates, o => type == o.GetType()).doUpdate = true;
                Extensions.Find<GameState>(Game1.gameStates, o => type == o.GetType()).doDraw = true;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void RemoveState(GameState GS)
        {
            Game1.gameStateRemoved = true;
            Game1.gameStatesToRemove.Add(GS);

            // Queued controller input is reset whenever a removal is queued, here and in
            // RemoveAllStates.
            Game1.xboxInput.Reset();
        }

        public static void RemoveAllStates()
        {
            Game1.gameStateRemoved = true;

            foreach (GameState gameState in Game1.gameStates)
            {
                Game1.gameStatesToRemove.Add(gameState);
            }

            Game1.xboxInput.Reset();
        }
    }
}
