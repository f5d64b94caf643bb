/*
 * A branching room graph of a choice-driven adventure, with one public handler per room that each
 * fit the EventHandler signature. Most handlers follow the same pattern: they set
 * savegameLocation, swap the background by name, print the room text and register choices. Each
 * choice binds a gamepad button to the next room's handler, so control moves only when the player
 * presses a button. The shared actions collection holds flags that persist between rooms, and the
 * handlers use these flags to pick room text and choices. The story runs from the bar rooms to the
 * moat, through the maze, past the statue puzzle and into the courtyard, where a new act begins.
 */
using _Core;
using Microsoft.Xna.Framework.Input;
using System;

namespace _Game
{
    partial class Hs2GameScreen : GameScreen
    {
        /// <summary>
        /// Second-to-last step of the drinking chain: its only exit is Pass out, which leads to
        /// BarBeer9 and then back to Bar. This scene sets no action flags.
        /// </summary>
        public void BarBeer8(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("lounge");
            AddText("There is a line of empty beer glasses arranged in front of you... how did they get there? Why can't you stand up? Why are your pants wet?");

            AddChoice("Pass out", Buttons.A, new EventHandler(BarBeer9));
        }
        /// <summary>
        /// Ends the drinking chain by sending control back to Bar. Nothing in the actions
        /// collection changes, so the player can repeat the chain.
        /// </summary>
        public void BarBeer9(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("lounge");
            AddText("You pass out at the bar...");

            AddChoice("Sober up", Buttons.A, new EventHandler(Bar));
        }
        /// <summary>
        /// Hub of the back room. Playing piano or violin returns here, and Go east leads back to
        /// Bar.
        /// </summary>
        public void BarBackRoom(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("piano");
            AddText("You are in a room where live music seems to be played. There's a display case on the wall There is a small stage and lots of pictures of bands on the wall. A violin leans against a piano on the stage.");

            AddChoice("Play piano", Buttons.Y, new EventHandler(BarBackRoomPlayPiano), "piano_3");
            AddChoice("Play violin", Buttons.A, new EventHandler(BarBackRoomPlayViolin), "violin");
            // The display-case choice is hidden when either flag is present.
            // BarBackRoomTakeMusicBoxMan adds both flags. If later code removes
            // found_music_box_man, already_found_music_box_man still keeps the box from being
            // collected a second time.
            if (!actions.Contains(Action.already_found_music_box_man) && !actions.Contains(Action.found_music_box_man))
            {
                AddChoice("Examine display case", Buttons.X, new EventHandler(BarBackRoomTakeMusicBoxMan));
            }
            AddChoice("Go east into bar", Buttons.B, new EventHandler(Bar));
        }
        public void BarBackRoomPlayPiano(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("piano");
            AddText("You sit down at the piano and bang out a short melody. Don't give up the day job.");

            AddChoice("Continue", Buttons.A, new EventHandler(BarBackRoom));
        }
        public void BarBackRoomPlayViolin(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("piano");
            GameBase.ptr.AudioManager.PlaySound("violin");
            AddText("You pick up the violin and scratch the bow upon the strings. Nice.");

            AddChoice("Continue", Buttons.A, new EventHandler(BarBackRoom));
        }
        /// <summary>
        /// Pickup scene: it records the music box with two flags, then returns to the back room,
        /// where the case choice is now hidden.
        /// </summary>
        public void BarBackRoomTakeMusicBoxMan(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("piano");
            AddText("You look inside the case to see lots of trophies and plaques for winning music competitions. At the back you find a musical box with the figure of a man on it!");
            // The already_found flag marks that the pickup has happened, and found_ marks the item
            // as carried. They are kept separately so the carried flag can be removed when the
            // item is used without the pickup reappearing.
            AddAction(Action.already_found_music_box_man);
            AddAction(Action.found_music_box_man);
            GameBase.ptr.AudioManager.PlaySound(successSound);

            AddChoice("Continue", Buttons.A, new EventHandler(BarBackRoom));
        }
        /// <summary>
        /// Central moat square. North goes back to the street, east runs to Moat2 and Moat4, and
        /// west to Moat3, where the branch lies.
        /// </summary>
        public void Moat1(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            AddText("You are standing at the edge of a deep wide moat. You can see a Castle across the water. The moat goes off west to east. A road lies to the north.");

            AddChoice("Go north to street", Buttons.Y, new EventHandler(Street4));
            AddChoice("Go east along moat", Buttons.B, new EventHandler(Moat2));
            AddChoice("Go west along moat", Buttons.X, new EventHandler(Moat3));
        }
        /// <summary>
        /// West end of the moat, where the wooden branch needed for the boulder can be picked up.
        /// </summary>
        public void Moat3(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            AddText("You are standing next to a wide moat. There's a large tree here which seems to have been recently been damaged. There are large branches lying on the ground beneath the tree.");

            // Same two-flag check as the display case. Once MoveBoulderSuccess removes
            // found_wooden_branch, already_found_wooden_branch still keeps the branch from being
            // offered again.
            if (!actions.Contains(Action.already_found_wooden_branch) && !actions.Contains(Action.found_wooden_branch))
            {
                AddChoice("Take wooden branch", Buttons.X, new EventHandler(Moat3TakeWoodenBranch));
            }
            AddChoice("Go east along moat", Buttons.B, new EventHandler(Moat1));
        }
        /// <summary>
        /// Adds both branch flags and returns to Moat3, where the take choice has now gone.
        /// </summary>
        public void Moat3TakeWoodenBranch(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            AddText("You pick up the sturdy wooden branch.");
            AddAction(Action.already_found_wooden_branch);
            AddAction(Action.found_wooden_branch);
            GameBase.ptr.AudioManager.PlaySound(successSound);

            AddChoice("Continue", Buttons.A, new EventHandler(Moat3));
        }
        /// <summary>
        /// Corridor room that links Moat1 and Moat4 and has no flags or puzzles.
        /// </summary>
        public void Moat2(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            AddText("You are standing at the edge of a moat that runs east to west.");

            AddChoice("Go east along moat", Buttons.B, new EventHandler(Moat4));
            AddChoice("Go west along moat", Buttons.X, new EventHandler(Moat1));
        }
        /// <summary>
        /// Boulder room. Its text and choices depend on three story stages, checked in order:
        /// boulder already moved, janitor mission finished, or neither.
        /// </summary>
        public void Moat4(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            // moved_boulder is checked first because MoveBoulderSuccess does not clear
            // finished_janitor_mission. If the janitor branch came first, it would offer Move
            // boulder again after the hole is open.
            if (actions.Contains(Action.moved_boulder))
            {
                AddText("You are standing at the edge of a moat. There's a big hole in the ground next to a boulder. There seem to be steps leading down into the hole.");

                // Both branches use the same label and button, so the player cannot tell them
                // apart. Only a carried gas mask sends them into the maze, and otherwise they get
                // the fumes scene.
                if (actions.Contains(Action.found_gas_mask))
                {
                    AddChoice("Enter hole in ground", Buttons.A, new EventHandler(Maze1));
                }
                else
                {
                    AddChoice("Enter hole in ground", Buttons.A, new EventHandler(Maze1NeedGasMask));
                }
            }
            else if (actions.Contains(Action.finished_janitor_mission))
            {
                // The boulder can be tried only after the janitor mission. found_wooden_branch
                // then decides between success and failure. For example, with the mission done but
                // no branch, Move boulder goes to MoveBoulderFailed and back here.
                AddText("You are standing at the edge of a moat. There's a large boulder here that looks like the one described by the janitor.");

                if (actions.Contains(Action.found_wooden_branch))
                {
                    AddChoice("Move boulder", Buttons.A, new EventHandler(MoveBoulderSuccess));
                }
                else
                {
                    AddChoice("Move boulder", Buttons.A, new EventHandler(MoveBoulderFailed));
                }
            }
            else
            {
                // Before the janitor mission the boulder is only described and there is no Move
                // choice. The only way on is the shared west exit below.
                AddText("You are standing at the edge of a moat. There's a large boulder here that seems out of place, as though it was put here deliberately.");
            }

            // The west exit is added after the if/else chain, so it is offered in every stage.
            AddChoice("Go west along moat", Buttons.X, new EventHandler(Moat2));
        }
        /// <summary>
        /// Adds moved_boulder before returning to Moat4, so that Moat4 now takes its hole branch.
        /// </summary>
        public void MoveBoulderSuccess(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            // The flag is set here, before the Continue choice hands control back. Moat4 reads it
            // on the next visit.
            AddAction(Action.moved_boulder);
            // The branch is used up: removing found_wooden_branch takes it out of the carried
            // flags. already_found_wooden_branch stays, so Moat3 does not offer it again.
            RemoveAction(Action.found_wooden_branch);
            GameBase.ptr.AudioManager.PlaySound(successSound);
            AddText("Using the large wooden branch as a lever you manage, with some considerable effort, to roll the boulder out of the way. There's a hole underneath where the boulder used to be.");

            AddChoice("Continue", Buttons.A, new EventHandler(Moat4));
        }
        /// <summary>
        /// Changes no flags and loops back to Moat4 with the same choices. The player can retry
        /// after fetching the branch.
        /// </summary>
        public void MoveBoulderFailed(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            AddText("You push the boulder with all your strength but you simply cannot move it. It's far too heavy.");

            AddChoice("Continue", Buttons.A, new EventHandler(Moat4));
        }
        /// <summary>
        /// Refusal scene used while found_gas_mask is absent. It changes no state, so the player
        /// returns here each time until they hold the mask.
        /// </summary>
        public void Maze1NeedGasMask(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_moat");
            AddText("You notice foul smelling fumes coming out of the whole. You daren't enter, you are not convinced you'd be even able to breath down there...");

            AddChoice("Continue", Buttons.A, new EventHandler(Moat4));
        }
        /// <summary>
        /// Maze entrance. It is reached only with the gas mask, and from here the player can climb
        /// back to Moat4 or go down into the passages.
        /// </summary>
        public void Maze1(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You find yourself at the entrance to what looks like an underground maze of tunnels stretching off into the darkness under the moat. This must be the way across.");

            AddChoice("Climb out of hole", Buttons.Y, new EventHandler(Moat4));
            // Start of the solving route, traced through the handlers below: Maze2 west to Maze3,
            // south to Maze5, south to Maze9, south to Maze13, east to Maze14, south to Maze18,
            // south to Maze22, west to Maze21, then Leave tunnel.
            AddChoice("Descend steps", Buttons.A, new EventHandler(Maze2));
        }
        /// <summary>
        /// Every maze room below repeats the same text and switches between two backgrounds. Only
        /// the set of exits tells the rooms apart, and the exits alone make up the map.
        /// </summary>
        public void Maze2(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            // Going north returns to the entrance, which is the only maze exit back to the moat.
            AddChoice("Go north", Buttons.Y, new EventHandler(Maze1));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze4));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze3));
        }
        public void Maze3(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go south", Buttons.A, new EventHandler(Maze5));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze2));
        }
        /// <summary>
        /// Dead end whose only exit leads back to Maze2.
        /// </summary>
        public void Maze4(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            // Dead ends like this one have a single exit and return the player to the room they
            // came from.
            AddChoice("Go west", Buttons.X, new EventHandler(Maze2));
        }
        /// <summary>
        /// Junction on the solving route. South to Maze9 continues the route, while east leads into
        /// the Maze6, Maze7, Maze11 and Maze10 branch, which ends in a dead end.
        /// </summary>
        public void Maze5(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze3));
            AddChoice("Go south", Buttons.A, new EventHandler(Maze9));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze6));
        }
        /// <summary>
        /// Part of a side branch that leads only to the dead end at Maze10.
        /// </summary>
        public void Maze6(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go east", Buttons.B, new EventHandler(Maze7));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze5));
        }
        public void Maze7(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go south", Buttons.A, new EventHandler(Maze11));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze6));
        }
        public void Maze8(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go south", Buttons.A, new EventHandler(Maze12));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze9));
        }
        /// <summary>
        /// On the solving route, south leads to Maze13. West opens a side branch through Maze8,
        /// Maze12 and Maze16 that ends at Maze17.
        /// </summary>
        public void Maze9(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze5));
            AddChoice("Go south", Buttons.A, new EventHandler(Maze13));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze8));
        }
        /// <summary>
        /// Dead end at the far end of the Maze6 to Maze11 side branch.
        /// </summary>
        public void Maze10(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            // The only exit returns to Maze11.
            AddChoice("Go east", Buttons.B, new EventHandler(Maze11));
        }
        public void Maze11(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze7));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze10));
        }
        public void Maze12(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze8));
            AddChoice("Go south", Buttons.A, new EventHandler(Maze16));
        }
        public void Maze13(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze9));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze14));
        }
        /// <summary>
        /// Junction on the route: south continues towards Maze18, and east is a one-room dead end
        /// at Maze15.
        /// </summary>
        public void Maze14(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go south", Buttons.A, new EventHandler(Maze18));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze15));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze13));
        }
        /// <summary>
        /// Dead end off Maze14.
        /// </summary>
        public void Maze15(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go west", Buttons.X, new EventHandler(Maze14));
        }
        /// <summary>
        /// Part of the side branch that leads from Maze9 to the dead end at Maze17.
        /// </summary>
        public void Maze16(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze12));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze17));
        }
        public void Maze17(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go west", Buttons.X, new EventHandler(Maze16));
        }
        /// <summary>
        /// Junction on the route: south leads to Maze22 and the exit. East leads to Maze19 and the
        /// dead end at Maze20.
        /// </summary>
        public void Maze18(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze14));
            AddChoice("Go south", Buttons.A, new EventHandler(Maze22));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze19));
        }
        public void Maze19(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go east", Buttons.B, new EventHandler(Maze20));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze18));
        }
        /// <summary>
        /// Dead end reached through Maze19.
        /// </summary>
        public void Maze20(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go west", Buttons.X, new EventHandler(Maze19));
        }
        /// <summary>
        /// Last room of the maze, reached only from Maze22. Leave tunnel is a one-way step:
        /// MazeExit offers no choice back into the maze.
        /// </summary>
        public void Maze21(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You seem to have found the end of the maze of passges. You can see light coming from a staircase to the south.");

            AddChoice("Leave tunnel", Buttons.A, new EventHandler(MazeExit));
            AddChoice("Go east", Buttons.B, new EventHandler(Maze22));
        }
        /// <summary>
        /// Joins Maze18 to Maze21. West is the last step of the solving route.
        /// </summary>
        public void Maze22(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel2");
            AddText("You are in a maze of twisty little passages, all alike.");

            AddChoice("Go north", Buttons.Y, new EventHandler(Maze18));
            AddChoice("Go west", Buttons.X, new EventHandler(Maze21));
        }
        /// <summary>
        /// One-way step out of the maze. Its only choice leads to IntroAct4, which resets the
        /// flags.
        /// </summary>
        public void MazeExit(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            AddText("You have managed to navigate yourself through the maze, arriving on the other side of the moat. You cast the gas mask aside and look up at the imposing building in front of you. There's no going back now.");

            AddChoice("Go south", Buttons.A, new EventHandler(IntroAct4));
        }
        /// <summary>
        /// Start of a new act. It drops every earlier flag and records the act-start save location
        /// before the tunnel exit.
        /// </summary>
        public void IntroAct4(object sender, EventArgs args)
        {
            // Clears every flag from earlier acts, including found_gas_mask and the moat flags, so
            // the act 4 puzzles start from an empty flag set. Any flag that act 4 needs must be
            // set again after this point.
            actions.Clear();
            // Sets savegameLocation to the act-start value. Most handlers in this file overwrite
            // it with an empty string, and TunnelExit and Courtyard are the only other rooms that
            // set a named value.
            savegameLocation = savegameLocationAct4Start;
            UpdateBackground("castle_outside_close");
            AddText("The Castle is a huge building with many floors, even larger than Highmoor house. There are many Gothic architectural features, suggesting it was constructed during the dark ages. Somewhere inside you will find the amulet, and the lifting of your family curse. However you will also certainly find danger. You wonder what kind of person \"The Collector\" must be...");

            AddChoice("Continue", Buttons.A, new EventHandler(TunnelExit));
        }
        /// <summary>
        /// Act 4 hub beneath the moat and the only room in this file that fills the umbrella. It
        /// sets the act-start save location again on each visit.
        /// </summary>
        public void TunnelExit(object sender, EventArgs args)
        {
            // The inventory button is added here and in Courtyard. No other handler in this file
            // adds it.
            AddInventoryButton();
            savegameLocation = savegameLocationAct4Start;
            UpdateBackground("castle_outside_close");
            AddText("You are standing in front of a stairway leading up out of the tunnel beneath the moat. You can see the Castle ahead of you. There is water dripping down from the ground above.");

            AddChoice("Exit tunnel", Buttons.Y, new EventHandler(Statue));
            // The fill choice needs the umbrella to be carried and not yet filled. When
            // StatuePourWaterOnKey removes found_umbrella, this choice disappears even though
            // filled_umbrella_with_water stays set.
            if (actions.Contains(Action.found_umbrella) && !actions.Contains(Action.filled_umbrella_with_water))
            {
                AddChoice("Fill umbrella with water", Buttons.A, new EventHandler(TunnelExitFillUmbrellaWithWater));
            }
        }
        /// <summary>
        /// Sets the filled flag and returns to TunnelExit. There the fill choice is now hidden, and
        /// Statue offers to pour the water.
        /// </summary>
        public void TunnelExitFillUmbrellaWithWater(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("underground_tunnel");
            // filled_umbrella_with_water is never removed in this file. Statue therefore relies on
            // the earlier disabled_electricity_on_key and found_statue_key checks to move on to
            // later stages.
            AddAction(Action.filled_umbrella_with_water);
            AddText("You turn the umbrella upside down and use it to catch water leaking from the ground above. Soon enough the umbrella is full of water...");

            AddChoice("Continue", Buttons.A, new EventHandler(TunnelExit));
        }
        /// <summary>
        /// Statue puzzle room. Its branches are checked in a fixed order, from the latest stage to
        /// the earliest, so that the most advanced flag wins.
        /// </summary>
        public void Statue(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");

            // Trace of the flags: at the start no flag matches until the already_found_umbrella
            // check, so the take-umbrella branch runs. After taking the umbrella, the final else
            // branch runs. After filling the umbrella, the pour branch runs. After pouring, the
            // take-key branch runs. After taking the key, this branch runs.
            if (actions.Contains(Action.found_statue_key))
            {
                AddText("You are in front of the protective outer wall of the Castle, which has a locked gate. There's a statue of \"The Collector\" here. his arm is outstretched but his hand is empty where the key used to be.");

                AddChoice("Examine statue", Buttons.Y, new EventHandler(StatueExamineStatue));
                AddChoice("Go east", Buttons.B, new EventHandler(Tree2));
                AddChoice("Go west", Buttons.X, new EventHandler(Tree1));
                AddChoice("Enter gate to Castle", Buttons.A, new EventHandler(StatueEnterGateFail));
            }
            else if (actions.Contains(Action.disabled_electricity_on_key))
            {
                // The key is no longer electrified, so Take key now leads to StatueTakeKeySuccess
                // rather than the shock scene.
                AddText("You are in front of the protective outer wall of the Castle, which has a locked gate. There's a statue of \"The Collector\" here. It holds a key, though the key is no longer electrified.");

                AddChoice("Take key", Buttons.Y, new EventHandler(StatueTakeKeySuccess));
                AddChoice("Go east", Buttons.B, new EventHandler(Tree2));
                AddChoice("Go west", Buttons.X, new EventHandler(Tree1));
                AddChoice("Examine statue", Buttons.A, new EventHandler(StatueExamineStatue));
            }
            else if (actions.Contains(Action.filled_umbrella_with_water))
            {
                // Reached once the umbrella has been filled but not yet poured. Take key still
                // shocks the player here.
                AddText("You are in front of the protective outer wall of the Castle, which has a locked gate. There's a statue of \"The Collector\" here. It holds a key. You notice sparks from a faint electrical current over the key.");

                AddChoice("Pour water on key", Buttons.Y, new EventHandler(StatuePourWaterOnKey), "tree_fall_down");
                AddChoice("Take key", Buttons.A, new EventHandler(StatueTakeKeyFail));
                AddChoice("Go east", Buttons.B, new EventHandler(Tree2));
                AddChoice("Go west", Buttons.X, new EventHandler(Tree1));
            }
            else if (!actions.Contains(Action.already_found_umbrella))
            {
                // First-visit branch, shown while the umbrella has never been taken.
                AddText("You are in front of the protective outer wall of the Castle, which has a locked gate. There's a statue of \"The Collector\" here. It holds a key in one hand and is holding an umbrella over it with the other hand. You notice sparks from a faint electrical current over the key.");

                AddChoice("Take umbrella", Buttons.Y, new EventHandler(StatueFoundUmbrella));
                AddChoice("Take key", Buttons.A, new EventHandler(StatueTakeKeyFail));
                AddChoice("Go east", Buttons.B, new EventHandler(Tree2));
                AddChoice("Go west", Buttons.X, new EventHandler(Tree1));

            }
            else
            {
                // The umbrella has been taken but not filled. This is the only branch with a way
                // back south into the tunnel, where the umbrella can be filled.
                AddText("You are in front of the protective outer wall of the Castle, which has a locked gate. There's a statue of \"The Collector\" here. It holds a key. You notice sparks from a faint electrical current over the key.");

                AddChoice("Take key", Buttons.Y, new EventHandler(StatueTakeKeyFail));
                AddChoice("Go east", Buttons.B, new EventHandler(Tree2));
                AddChoice("Go west", Buttons.X, new EventHandler(Tree1));
                // TunnelExit sets the act-start save location again when the player returns to it.
                AddChoice("Go south into tunnel", Buttons.A, new EventHandler(TunnelExit));
            }
        }
        public void StatueExamineStatue(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("The statue bears a close likeness to the stranger you encountered previously. He is tall, slim of build of build with a finely cut mustache. He has the demeanor of someone who is not to be trifled with.");

            AddChoice("Continue", Buttons.A, new EventHandler(Statue));
        }
        /// <summary>
        /// Adds found_statue_key. Statue's first branch then shows the empty hand, and Tree2 allows
        /// the successful climb.
        /// </summary>
        public void StatueTakeKeySuccess(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("With the statue no longer electrified you are able to prise the key from the grasp of the statue without too much difficulty.");
            // Tree2ClimbTreeSuccess can be reached only through this flag together with
            // disabled_electricity_on_key.
            AddAction(Action.found_statue_key);
            GameBase.ptr.AudioManager.PlaySound(successSound);

            AddChoice("Continue", Buttons.A, new EventHandler(Statue));
        }
        /// <summary>
        /// Offered only once the key is held. It changes no flags, so the gate stays shut and the
        /// way in is over the fallen tree.
        /// </summary>
        public void StatueEnterGateFail(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You go to use the key you obtained to unlock the gate, but you are astonished to find that it is the wrong size entirely!");

            AddChoice("Continue", Buttons.A, new EventHandler(Statue));
        }
        /// <summary>
        /// Shock scene that changes no flags and returns to the statue.
        /// </summary>
        public void StatueTakeKeyFail(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You go to take the key. There's a strong electrical shock from the key which causes you to quickly pull back your hand in pain!");

            AddChoice("Continue", Buttons.A, new EventHandler(Statue));
        }
        /// <summary>
        /// Swaps the umbrella for disabled_electricity_on_key. Both Statue and Tree2 read that flag
        /// to open their next stage.
        /// </summary>
        public void StatuePourWaterOnKey(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You pour the water from the umbrella onto the key. There are lots of sparks and cracking sounds, and you hear a loud creaking sound of timber from the east. The water seems to have short-circuited the statue.");
            // Removing found_umbrella hides the fill choice at TunnelExit, so the umbrella cannot
            // be refilled once it has been poured.
            RemoveAction(Action.found_umbrella);
            AddAction(Action.disabled_electricity_on_key);

            AddChoice("Continue", Buttons.A, new EventHandler(Statue));
        }
        /// <summary>
        /// Records the umbrella pickup and returns to Statue, which now reaches its final else
        /// branch.
        /// </summary>
        public void StatueFoundUmbrella(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You manage to remove the umbrella from the grasp of the statue. It seemed to have been placed over the key to protect it rainfall. You wonder why...");
            // already_found_umbrella drives Statue's branch choice, and found_umbrella drives the
            // fill choice at TunnelExit.
            AddAction(Action.already_found_umbrella);
            AddAction(Action.found_umbrella);

            AddChoice("Continue", Buttons.A, new EventHandler(Statue));
        }
        /// <summary>
        /// West side room with a single exit back to the statue.
        /// </summary>
        public void Tree1(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You are standing in front of the wall in front of the Castle. A dense woodland can be seen stretching off to the west.");

            AddChoice("Go east", Buttons.B, new EventHandler(Statue));
        }
        /// <summary>
        /// Tree room. Its climb outcome depends on two flags: the short-circuit and the key.
        /// </summary>
        public void Tree2(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            // The tree has fallen only after the statue was short-circuited. Before that, climbing
            // always fails.
            if (actions.Contains(Action.disabled_electricity_on_key))
            {
                // With the tree fallen, the climb succeeds only while the key is held. Without the
                // key, the player is sent back to fetch it.
                if (actions.Contains(Action.found_statue_key))
                {
                    AddText("You are standing in front of the wall in front of the Castle. There's a tree that has fallen against the wall. At its roots you can see some kind of electrical generator which must have exploded when you short-circuited the statue.");

                    AddChoice("Climb tree", Buttons.Y, new EventHandler(Tree2ClimbTreeSuccess));
                }
                else
                {
                    AddText("You are standing in front of the wall in front of the Castle. There's a tree that has fallen against the wall. At its roots you can see some kind of electrical generator which must have exploded when you short-circuited the statue.");

                    AddChoice("Climb tree", Buttons.Y, new EventHandler(Tree2ClimbTreeFailNoKey));
                }
            }
            else
            {
                AddText("You are standing in front of the wall in front of the Castle. There's a large tree that here that has grown its branches near to the top of the wall.");

                AddChoice("Climb tree", Buttons.Y, new EventHandler(Tree2ClimbTreeFail));
            }
            AddChoice("Go west", Buttons.X, new EventHandler(Statue));
        }
        /// <summary>
        /// The only route from outside the walls into the courtyard in this file.
        /// </summary>
        public void Tree2ClimbTreeSuccess(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You clamber up the main trunk of the tree, which is leaning against the wall at an angle. You drop down on the other side and find yourself looking at a large courtyard.");

            AddChoice("Continue", Buttons.A, new EventHandler(Courtyard));
        }
        /// <summary>
        /// Changes no flags and returns to Tree2, so the player must take the key at the statue
        /// first.
        /// </summary>
        public void Tree2ClimbTreeFailNoKey(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You should really go back and retrieve the key on the statue first; it might be useful...");

            AddChoice("Continue", Buttons.A, new EventHandler(Tree2));
        }
        /// <summary>
        /// Climb attempt before the short-circuit. It changes no flags.
        /// </summary>
        public void Tree2ClimbTreeFail(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("castle_outside_close");
            AddText("You carefully climb up the tree, but any idea of leaping across the wall from the branches is not going to work. It's too far away for you to jump across.");

            AddChoice("Continue", Buttons.A, new EventHandler(Tree2));
        }
        /// <summary>
        /// Courtyard entry. It records the courtyard save location and adds the inventory button.
        /// </summary>
        public void Courtyard(object sender, EventArgs args)
        {
            // A second named save location, separate from the act-start one set in IntroAct4 and
            // TunnelExit.
            savegameLocation = savegameLocationAct4Courtyard;
            UpdateBackground("courtyard");
            AddInventoryButton();
            AddText("You standing in a large courtyard. There is a patterned tiled floor in between where you are standing and the front door to the Castle. You will have to cross the floor to get to the door. There's a sign here.");

            // Stepping onto the first tile leads into the Tile1 handler.
            AddChoice("Step onto first tile", Buttons.Y, new EventHandler(Tile1));
            AddChoice("Examine sign", Buttons.A, new EventHandler(CourtyardExamineSign));
            AddChoice("Examine tiles", Buttons.B, new EventHandler(CourtyardExamineTile));
            AddChoice("Open gate", Buttons.X, new EventHandler(CourtyardOpenGateFail));
        }
        /// <summary>
        /// Changes no flags and always returns to Courtyard, so the gate cannot be used to leave.
        /// </summary>
        public void CourtyardOpenGateFail(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("courtyard");
            AddText("You attempt to open the gate from the inside, but you still can't manage to get it open...");

            AddChoice("Continue", Buttons.A, new EventHandler(Courtyard));
        }
    }
}
