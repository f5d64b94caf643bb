/*
 * Runs the road, store, Abbey ruins, woodland and hotel-room scenes of a text adventure as
 * handlers on the partial game screen. Each handler has the (sender, EventArgs) event signature,
 * so it can be passed to AddChoice as the target of a choice. A handler sets savegameLocation,
 * picks a background, adds the scene text and registers its choices, and play moves on when the
 * player picks one. The state the scenes share is the actions collection of Action flags: handlers
 * test it with Contains and change it with AddAction, RemoveAction or Clear to open choices in
 * other scenes. For example, buying the crowbar in the store is what lets the player lift the
 * chapel paving stone.
 */
using System;
using Microsoft.Xna.Framework.Input;
using _Core;

namespace _Game
{
	internal partial class Hs2GameScreen : GameScreen
	{
        /// <summary>
        /// Road scene with two exits: east to Road1 and into the store. Store's exit choice returns
        /// here.
        /// </summary>
        public void Road2(Object sender, EventArgs args)
        {
            // Most scenes set savegameLocation to the empty string. Only OnRegainConciousness,
            // IntroAct3 and HotelRoom2 store a named location.
            savegameLocation = string.Empty;
            UpdateBackground("road");
                AddText("You are walking along a road from the east. There's a rather " +
                "ramshackle general store to the west.");
                AddChoice("Go east along road", Buttons.B, Road1);
                AddChoice("Enter store", Buttons.X, Store);
        }

        /// <summary>
        /// Store hub. Each purchase scene below returns here, and this scene rebuilds its choices
        /// from the current flags on every visit.
        /// </summary>
        public void Store(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("shop");
                AddText("You are in a small roadside store. The store is so isolated it's " +
                "amazing they ever get any customers at all. The place seems to " +
                "sell all manner of general items, all stacked chaotically from " +
                "floor to ceiling. The store owner eyes you suspiciously, as though " +
                "you are the first customer he's ever had.");
            // A purchase is offered only while its flag is absent. After StoreBuyCrowbar adds
            // found_crowbar and returns here, the crowbar choice is gone. The underwear and exit
            // choices are offered on every visit.
            if (!actions.Contains(Action.found_crowbar))
            {
                AddChoice("Buy crowbar", Buttons.Y, StoreBuyCrowbar);
            }
            if (!actions.Contains(Action.found_flashlight))
            {
                AddChoice("Buy flashlight", Buttons.A, StoreBuyFlashlight);
            }

                AddChoice("Buy sexy underwear", Buttons.X, StoreBuySexyUnderwear);
                AddChoice("Exit store", Buttons.B, Road2);
        }

        /// <summary>
        /// Gives the crowbar only by adding found_crowbar. AbbeyChapel checks that flag to choose
        /// between lifting the paving stone and the failure scene.
        /// </summary>
        public void StoreBuyCrowbar(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("shop");
                AddText("You are now the proud owner of a very heavy, very rusty and very cheap " +
                "crowbar. You think you may have seen more modern tools at " +
                "the British museum.");
                AddAction(Action.found_crowbar);
                AddChoice("Continue", Buttons.A, Store);
        }

        /// <summary>
        /// Adds found_flashlight. Wood1 needs this flag, together with found_batteries, before it
        /// lets the player go further into the wood.
        /// </summary>
        public void StoreBuyFlashlight(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("shop");
                AddText("You purchase a cheap plastic flashlight. Hardly something that " +
                "will last a hundred years, maybe not even a hundred seconds, " +
                "but for the time being it will do the job.");
                AddAction(Action.found_flashlight);
                AddChoice("Continue", Buttons.A, Store);
        }

        /// <summary>
        /// Adds no flag and returns to Store, so this choice can be picked again with the same
        /// result.
        /// </summary>
        public void StoreBuySexyUnderwear(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("shop");
                AddText("The store owner, a portly middle aged man, gives you a strange look. He " +
                "apologizes, telling you that the item belongs to him and is not " +
                "for sale. He coyly suggests that you might consider \"Stopping " +
                "by later to see what else he may have under the counter\". You " +
                "are unconvinced about the wiseness in taking your adventure " +
                "down this path.");
                AddChoice("Continue", Buttons.A, Store);
        }

        /// <summary>
        /// Dead end where the girl trades the tower key for herbs. While found_tower_key is absent,
        /// the scene offers talking to her. Once the key is held, the girl and both of her choices
        /// are gone and only the way west is left.
        /// </summary>
        public void Road3(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("road");

            if (actions.Contains(Action.found_tower_key))
            {
                    AddText("You are on a road which has abruptly stopped at a dead end.");
            }
            else
            {
                    AddText("You are on a road which has abruptly stopped at a dead end. " +
                    "There's a little girl here at the side of the road who seems " +
                    "very upset.");
                    AddChoice("Speak to girl", Buttons.Y, Road3SpeakToGirl);
                // All three herb flags are needed. For example, holding red and green but not
                // yellow hides the hand-over choice.
                if (actions.Contains(Action.found_red_herb) &&
                    actions.Contains(Action.found_yellow_herb) &&
                    actions.Contains(Action.found_green_herb))
                {
                        AddChoice("Give herbs to girl", Buttons.A, Road3GiveHerbsToGirl);
                }
            }
                AddChoice("Go west along road", Buttons.X, Road1);
        }

        /// <summary>
        /// Only adds text and sets no flag. Whether the hand-over is offered depends only on the
        /// herb flags, not on having talked to her.
        /// </summary>
        public void Road3SpeakToGirl(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("road");
                AddText("The girl tells you she went to collect some herbs from the woods when an " +
                "angry boar chased her away. If she doesn't collect red, green and yellow herbs before nightfall then her mother will " +
                "be very cross with her. However she does mention she found an " +
                "old key whilst in the wood, but she'd much prefer to have " +
                "the herbs.");
                // Returning to Road3 rebuilds its choices, so the hand-over choice appears there
                // as soon as all three herbs are held.
                AddChoice("Continue", Buttons.A, Road3);
        }

        public void Road3GiveHerbsToGirl(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("road");
            // The three herb flags are removed before the key is added. Back in Road3, the
            // found_tower_key branch then hides both girl choices.
            RemoveAction(Action.found_red_herb);
            RemoveAction(Action.found_yellow_herb);
            RemoveAction(Action.found_green_herb);
            // AbbeyEastTower checks found_tower_key to decide whether the tower door opens.
            AddAction(Action.found_tower_key);
            GameBase.ptr.AudioManager.PlaySound(successSound);
                AddText("The little girl's face lights up when you give her the herbs. Before " +
                "running off she gives you a gift in return - an old rusty key she found " +
                "near the Abbey ruins.");
                AddChoice("Continue", Buttons.A, Road3);
        }
        
        /// <summary>
        /// Junction between Road1 to the north, Road5 to the south and Wood1 to the east. Wood1's
        /// exit choice comes back here.
        /// </summary>
        public void Road4(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("road");
                AddText("You are on a country road which stretches off towards the north and south. " +
                "There is dense woodland to the east.");
                AddChoice("Go north along road", Buttons.Y, Road1);
                AddChoice("Go south along road", Buttons.A, Road5);
                AddChoice("Go east into wood", Buttons.B, Wood1);
        }

        /// <summary>
        /// Links Road4 with the Abbey. AbbeyEntrance's exit choice returns here.
        /// </summary>
        public void Road5(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("road");
                AddText("You are on a country road going north and south. To the south you can see what looks like " +
                "the ruins of an Abbey.");
                AddChoice("Go north along road", Buttons.Y, Road4);
                AddChoice("Go south towards Abbey", Buttons.A, AbbeyEntrance);
        }

        /// <summary>
        /// Entrance to the ruins. The only way further in is the Cloisters.
        /// </summary>
        public void AbbeyEntrance(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey"); 
                AddText("You are at the entrance of a ruined Abbey. There are old stone walls and two towers on either " +
                "side, but the ruins have no ceiling; it's little more than a shell of a once proud " +
                "building. Moss and vines grow over everything although they are try to " +
                "choke and submerge the abbey back into the earth."); 
                AddChoice("Exit abbey", Buttons.Y, Road5);
                AddChoice("Go south into Cloisters", Buttons.A, AbbeyCloisters); 
        }

        /// <summary>
        /// Hub of the ruins. The chapel and tower scenes return here, directly or through their
        /// follow-up scenes, and its four choices use all four face buttons.
        /// </summary>
        public void AbbeyCloisters(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                AddText("You are in the cloisters in the middle of the Abbey ruins. You can see what " +
                "was once an altar next to to a stone block which may have contained " +
                "a sundial in years gone by."); 
                AddChoice("Go north to entrance", Buttons.Y, AbbeyEntrance);
                AddChoice("Enter Chapel", Buttons.A, AbbeyChapel);
                AddChoice("Enter east tower", Buttons.B, AbbeyEastTower);
                AddChoice("Enter west tower", Buttons.X, AbbeyWestTower);
        }

        /// <summary>
        /// Dead end with no flags. Its only choice goes back to the cloisters.
        /// </summary>
        public void AbbeyWestTower(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                AddText("You are standing in front of the west tower, which is now little more than a " +
                "stump of shattered stone on the floor. There's no way to climb what " +
                "little of the tower remains.");
                AddChoice("Go east to abbey cloisters", Buttons.B, AbbeyCloisters);
        }

        /// <summary>
        /// The tower door is the first gate of the Abbey chain.
        /// </summary>
        public void AbbeyEastTower(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                AddText("You are standing in front of the door to the Eastern Abbey tower. Unlike the west tower " +
                "this one seems relatively intact. Looking up you can see there's a window at the very top " +
                "of the tower.");
            // With found_tower_key from Road3GiveHerbsToGirl, the Y choice goes up to
            // AbbeyEastTowerTop. Without it, the same button leads to AbbeyEastTowerTopFail, which
            // sends the player back here.
            if (actions.Contains(Action.found_tower_key))
            {
                    AddChoice("Unlock door with rusty key and climb upstairs", Buttons.Y, AbbeyEastTowerTop, "keys_lock_or_unlock_wooden_door"); 
            }
            else
            {
                    AddChoice("Climb upstairs", Buttons.Y, AbbeyEastTowerTopFail);
            }
                AddChoice("Go west to abbey cloisters", Buttons.X, AbbeyCloisters);
        }

        public void AbbeyEastTowerTopFail(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                // Sets no flag. The door stays shut until found_tower_key is held.
                AddText("Unfortunately you can't get past the heavy oak door. It's locked.");
                AddChoice("Continue", Buttons.A, AbbeyEastTower);
        }

        /// <summary>
        /// Reaching the top sets discovered_abbey_paving_stone. AbbeyChapel needs this flag before
        /// it offers any way to lift the stone.
        /// </summary>
        public void AbbeyEastTowerTop(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                AddText("Although you feel very unsafe at the top of the tower it does afford a magnificent " +
                "view of the surrounding area. From your vantage point you can clearly see that " +
                "one of the paving stones in the chapel seems to be made of a different kind of " +
                "stone material to the others, something you would never have noticed from close " +
                "up.");
            // The guard makes the flag and the success sound happen only on the first arrival.
            // Coming back from AbbeyEastTowerTopLookAround, or climbing again later, re-runs this
            // scene without the sound.
            if (!actions.Contains(Action.discovered_abbey_paving_stone))
            {
                        AddAction(Action.discovered_abbey_paving_stone);
                GameBase.ptr.AudioManager.PlaySound(successSound);
            }
            // Going down returns to AbbeyEastTower. That scene checks the key again, so climbing
            // back up needs no further step.
            AddChoice("Climb down stairs", Buttons.A, AbbeyEastTower, "footsteps-4");
            AddChoice("Look around", Buttons.B, AbbeyEastTowerTopLookAround);
        }

        /// <summary>
        /// Scene with text only. It changes no flags and returns to the tower top.
        /// </summary>
        public void AbbeyEastTowerTopLookAround(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                AddText("The tower gives a panoramic view of the surrounding countryside. You can just about see the village in the " +
                "distance. You think back to how many pilgrims must have passed through here on their way to " +
                "the holy land...");
                AddChoice("Continue", Buttons.A, AbbeyEastTowerTop);
        }

        /// <summary>
        /// Two flags decide the chapel choices. Without discovered_abbey_paving_stone, no stone
        /// choice appears. With it, found_crowbar decides whether button A goes to
        /// AbbeyChapelPavingStoneRemove or to the failure scene. For example, a player who climbed
        /// the tower but skipped the store sees the choice but is sent to the failure scene.
        /// </summary>
        public void AbbeyChapel(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
            if (actions.Contains(Action.discovered_abbey_paving_stone))
            {
                    AddText("You are in what was once the chapel section of the Abbey. Now it just a random collection of weathered stones overgrown with moss. There is a pattern of paving stones " +
                    "here, one of which is the unusual stone you identified from the top of the tower.");
                if (actions.Contains(Action.found_crowbar))
                {
                        AddChoice("Remove paving stone", Buttons.A, AbbeyChapelPavingStoneRemove);
                }
                else
                {
                        AddChoice("Remove paving stone", Buttons.A, AbbeyChapelPavingStoneRemoveFail);
                }
            }
            else
            {
                    // Before the tower is climbed, the text leaves out the unusual stone and only
                    // the way back to the cloisters is offered.
                    AddText("You are in what was once the chapel section of the Abbey. Now it just a random collection of weathered stones overgrown with moss. " +
                    "There is a pattern of paving stones here.");
            }
            AddChoice("Go to abbey cloisters", Buttons.Y, AbbeyCloisters);
        }

        public void AbbeyChapelPavingStoneRemoveFail(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                // Sets no flag and returns to the chapel. Buying the crowbar at Store changes the
                // outcome on the next try.
                AddText("Unfortunately without some kind of leverage to aid you there's no way for you to remove the paving stone.");
                AddChoice("Continue", Buttons.A, AbbeyChapel);
        }

        /// <summary>
        /// Its only choice leads to OnRegainConciousness instead of back into the chapel, so this
        /// scene leaves the Abbey chain for good.
        /// </summary>
        public void AbbeyChapelPavingStoneRemove(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("ruined_abbey");
                AddText("You use the crowbar to lever away the paving stone. There appears to be some kind of chest underneath. You are just about to open it when " +
                "you receive a sudden knock to the back of your head. Everything goes black...");
                AddChoice("Continue", Buttons.A, OnRegainConciousness);
        }

        /// <summary>
        /// Scene that moves the story from the Abbey to the guest house.
        /// </summary>
        public void OnRegainConciousness(Object sender, EventArgs args)
        {
            // Stores savegameLocationAct2bStart instead of the empty string, so this is one of the
            // three scenes that record a named location.
            savegameLocation = savegameLocationAct2bStart;
            UpdateBackground("bedroom");
                AddText("You wake up on your bed back in your room, the manager of the guest house standing over you. He tells you that you were found unconscious in the ruined Abbey, lying on the ground next to an empty hole and a broken paving stone. You've been asleep all night, and fortunately they found you before the sun rose. The manager tells you they think one of the other house guests may have been to blame, as he hurriedly checked out shortly before you were found.");
            // Clear must come before the two AddAction calls. It wipes every flag gathered so far,
            // such as the crowbar, flashlight and tower key. Calling it after them would also wipe
            // bashed_on_head and bb_maid_room_open.
            actions.Clear();
                AddAction(Action.bashed_on_head);
                AddAction(Action.bb_maid_room_open);
            GameBase.ptr.AudioManager.PlaySound(successSound);
                // Continues into BBStartRoom with only the two new flags set.
                AddChoice("Continue", Buttons.A, BBStartRoom);
        }

        /// <summary>
        /// Entrance to the wood. It decides whether the player may go deeper.
        /// </summary>
        public void Wood1(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are in a dark and dense wood. The air is thick with the aroma of plants " +
                "and flowers.");
            // Three cases decide where the same B choice goes. Flashlight and batteries lead to
            // Wood2. A flashlight without batteries leads to Wood2FailNoBatteries. No flashlight
            // leads to Wood2FailNoFlashlight, whether or not batteries are held. The else-if tests
            // the flashlight again, but the case with batteries has already been taken by the
            // first branch.
            if (actions.Contains(Action.found_flashlight) && actions.Contains(Action.found_batteries))
            {
                    AddChoice("Go east into wood", Buttons.B, Wood2);
            }
            else if(actions.Contains(Action.found_flashlight) && !actions.Contains(Action.found_batteries))
            {
                    AddChoice("Go east into wood", Buttons.B, Wood2FailNoBatteries);
            }
            else
            {
                    AddChoice("Go east into wood", Buttons.B, Wood2FailNoFlashlight);
            }
                AddChoice("Leave wood", Buttons.X, Road4);
        }

        /// <summary>
        /// Sets no flag and returns to Wood1, which checks both items again.
        /// </summary>
        public void Wood2FailNoBatteries(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You start going into the wood but without any means to light your way you have to turn back. " +
                "Unfortunately your cheap flashlight has no batteries.");
                AddChoice("Continue", Buttons.A, Wood1);
        }

        /// <summary>
        /// Same as the no-battery scene except for the text. It returns to Wood1.
        /// </summary>
        public void Wood2FailNoFlashlight(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You start going into the wood but without any means to light your way you have to turn back.");
                AddChoice("Continue", Buttons.A, Wood1);
        }

        /// <summary>
        /// First scene past the light check. The scene numbers do not follow the layout: Wood2
        /// leads to Wood3 and Wood7, and the herbs lie in Wood5, Wood10 and Wood14.
        /// </summary>
        public void Wood2(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are in a dense dark woodland with paths going off in many directions.");
                AddChoice("Go south", Buttons.A, Wood3);
                AddChoice("Go east", Buttons.B, Wood7);
                AddChoice("Go west", Buttons.X, Wood1);
        }

        /// <summary>
        /// Corridor between Wood2 and the mushroom patch in Wood4.
        /// </summary>
        public void Wood3(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are in a dense dark wood.");
                AddChoice("Go north", Buttons.Y, Wood2);
                AddChoice("Go south", Buttons.A, Wood4);
        }

        /// <summary>
        /// Mushroom patch. The gather choice is offered whenever found_mushrooms is absent, so
        /// after Wood10FeedmushroomsToBoar removes that flag, the patch offers mushrooms again.
        /// </summary>
        public void Wood4(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");

            if(actions.Contains(Action.found_mushrooms))
            {
                    AddText("You are in a dense dark wood. The air is very pungent with the smell of fungus.");
            }
            else
            {
                    AddText("You are in a dense dark wood. There is a bed of squishy looking mushrooms here.");
                    AddChoice("Gather mushrooms", Buttons.A, Wood4TakeMushrooms);
            }

            AddChoice("Go north", Buttons.Y, Wood3);
        }

        /// <summary>
        /// Adds found_mushrooms, which Wood10 needs before it offers feeding the boar.
        /// </summary>
        public void Wood4TakeMushrooms(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
            AddAction(Action.found_mushrooms);
                    AddText("You gather up some of the succulent mushrooms and place them in your bag. Extra pizza topping, perhaps?");
                    AddChoice("Continue", Buttons.A, Wood4);
        }

        /// <summary>
        /// Links Wood2 with the eastern part of the wood through Wood6, with a dead end at Wood8.
        /// </summary>
        public void Wood7(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are deep in dense dark dank woodland.");
                AddChoice("Go north", Buttons.Y, Wood6);
                AddChoice("Go south", Buttons.A, Wood8);
                AddChoice("Go west", Buttons.X, Wood2);
        }

        /// <summary>
        /// Dead end. Its only choice goes back north to Wood7.
        /// </summary>
        public void Wood8(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are in a wood. The trees are so thick here you have no way of proceeding in " +
                "this direction.");
                AddChoice("Go north", Buttons.Y, Wood7);
        }

        /// <summary>
        /// Crossroads of the eastern wood. It links Wood5 (yellow herb), Wood15 (dead end), Wood7,
        /// and Wood9, which leads on to the boar clearing.
        /// </summary>
        public void Wood6(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are in a dark wood.");
                AddChoice("Go north", Buttons.Y, Wood5);
                AddChoice("Go south", Buttons.A, Wood7);
                AddChoice("Go east", Buttons.B, Wood9);
                AddChoice("Go west", Buttons.X, Wood15);
        }

        /// <summary>
        /// Dead end. Its only choice goes back to Wood6.
        /// </summary>
        public void Wood15(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are in a dark wood.");
                AddChoice("Go east", Buttons.B, Wood6);
        }

        /// <summary>
        /// The herb is offered while neither already_found_yellow_herb nor found_yellow_herb is
        /// held. TakeYellowHerb adds found_yellow_herb.
        /// </summary>
        public void Wood5(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
            if (!actions.Contains(Action.already_found_yellow_herb) &&
                !actions.Contains(Action.found_yellow_herb))
            {
                    AddText("You are in a clearer part of the wood. There is a small patch of " +
                    "yellow herbs here.");
                    AddChoice("Take yellow herbs", Buttons.Y, TakeYellowHerb);
            }
            else
            {
                    AddText("You are in a clearer part of the wood.");
            }

                AddChoice("Go south", Buttons.A, Wood6);
        }

        /// <summary>
        /// Adds found_yellow_herb, one of the three flags Road3 needs before it offers the
        /// hand-over.
        /// </summary>
        public void TakeYellowHerb(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You carefully pull some of the yellow herbs from the ground and place them in your bag.");
                AddAction(Action.found_yellow_herb);
                AddChoice("Continue", Buttons.A, Wood5);
        }

        /// <summary>
        /// Corridor between Wood6 and Wood11.
        /// </summary>
        public void Wood9(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are deep inside the wood, surround by lots of trees.");
                AddChoice("Go east", Buttons.B, Wood11);
                AddChoice("Go west", Buttons.X, Wood6);
        }

        /// <summary>
        /// Junction between the boar clearing (Wood10) to the north, Wood12 to the south and Wood9
        /// to the west.
        /// </summary>
        public void Wood11(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are deep inside the woodland.");
                AddChoice("Go north", Buttons.Y, Wood10);
                AddChoice("Go south", Buttons.A, Wood12);
                AddChoice("Go west", Buttons.X, Wood9);
        }

        /// <summary>
        /// The boar guards the green herb.
        /// </summary>
        public void Wood10(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
            // Until boar_departed is set, the herb choice leads to Wood10TakeGreenHerbFail, and
            // the feeding choice appears only while found_mushrooms is held. Once boar_departed is
            // set, the herb is offered while neither green-herb flag is held.
            if (actions.Contains(Action.boar_departed))
            {
                if (!actions.Contains(Action.already_found_green_herb) &&
                    !actions.Contains(Action.found_green_herb))
                {
                            AddText("You are alone in a clearing in the wood. There are some green herbs growing here.");
                            AddChoice("Take green herbs", Buttons.B, Wood10TakeGreenHerb);
                }
                else
                {
                            AddText("You are in a clearing in the wood.");
                }
            }
            else
            {
                    AddText("You are in a clearing in the wood. There are some green herbs growing here. However your " +
                    "attention is taken by the large wild boar. He looks hungry, grumpy, and not particularly " +
                    "happy to see you.");
                if (actions.Contains(Action.found_mushrooms))
                {
                            AddChoice("Feed mushrooms to boar", Buttons.X, Wood10FeedmushroomsToBoar);
                }
                        AddChoice("Take green herbs", Buttons.B, Wood10TakeGreenHerbFail);
            }

                AddChoice("Go south", Buttons.A, Wood11);
        }
        
        /// <summary>
        /// Adds boar_departed and removes found_mushrooms. Returning to Wood10 then takes the
        /// departed branch, and the mushrooms are used up.
        /// </summary>
        public void Wood10FeedmushroomsToBoar(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You remove the mushrooms from your bag, place them carefully on the floor then back away slowly. " +
                "The boar looks at the fungus, then you, then back at the fungus before plunging his slimy snout into them. " +
                "After a brief and noisy minute of munching the mushrooms are gone and the boar has wandered off.");
                AddAction(Action.boar_departed);
                RemoveAction(Action.found_mushrooms);
            // The success sound marks this as a story step.
            GameBase.ptr.AudioManager.PlaySound(successSound);
                AddChoice("Continue", Buttons.A, Wood10);
        }

        /// <summary>
        /// Sets no flag and returns to Wood10, where the boar stays until it is fed.
        /// </summary>
        public void Wood10TakeGreenHerbFail(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You approach the herbs to take them when the boar stamps his feet and growls menacingly. " +
                "He's not going to let you do that.");
                AddChoice("Continue", Buttons.A, Wood10);
        }

        /// <summary>
        /// Adds found_green_herb. Wood10 tests this flag, so the herb no longer appears there.
        /// </summary>
        public void Wood10TakeGreenHerb(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You take the green herbs and put them in your bag. Phew.");
                AddAction(Action.found_green_herb);
                AddChoice("Continue", Buttons.A, Wood10);
        }

        /// <summary>
        /// Junction between Wood11, the red-herb clearing (Wood14) and the dead end at Wood13.
        /// </summary>
        public void Wood12(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are deep within a dark wood.");
                AddChoice("Go north", Buttons.Y, Wood11);
                AddChoice("Go south", Buttons.A, Wood14);
                AddChoice("Go east", Buttons.B, Wood13);
        }

        /// <summary>
        /// Dead end. Its only choice goes back west to Wood12.
        /// </summary>
        public void Wood13(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You are standing in a dark dank dense dangerous dreary wood.");
                AddChoice("Go west", Buttons.X, Wood12);
        }

        /// <summary>
        /// The red herb is offered while neither already_found_red_herb nor found_red_herb is held.
        /// </summary>
        public void Wood14(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
            if (!actions.Contains(Action.already_found_red_herb) &&
                !actions.Contains(Action.found_red_herb))
            {
                    AddText("You are in a woodland clearing. There are some red herbs growing here.");
                    AddChoice("Take red herb", Buttons.A, TakeRedHerb);
            }
            else
            {
                    AddText("You are in a woodland clearing.");
            }

                AddChoice("Go north", Buttons.Y, Wood12);
        }

        /// <summary>
        /// Adds both already_found_red_herb and found_red_herb. Wood14 tests both, so the red herb
        /// stays hidden even after Road3GiveHerbsToGirl removes found_red_herb.
        /// </summary>
        public void TakeRedHerb(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("woodland");
                AddText("You pocket the red herbs.");
                AddAction(Action.already_found_red_herb);
                AddAction(Action.found_red_herb);
                AddChoice("Continue", Buttons.A, Wood14);
        }
		/// <summary>
		/// Entry scene of Act 3. It stores savegameLocationAct3Start, clears all flags, then grants
		/// found_photo and found_rail_ticket.
		/// </summary>
		public void IntroAct3(Object sender, EventArgs args)
		{
            savegameLocation = savegameLocationAct3Start;
            UpdateBackground("aeroplane");
            // As in OnRegainConciousness, Clear must run before the AddAction calls or it would
            // remove the two flags just granted.
            actions.Clear();
            AddAction(Action.found_photo);
            AddAction(Action.found_rail_ticket);
            AddText("You arrive at the town indicated on the railway ticket and check into a hotel, and stay in your room with the curtains drawn until darkness falls. " + 
				"Unless you find the amulet you know the curse will never be lifted, therefore you must track down the mysterious stranger you encountered at the abbey " +
				"in an attempt to retrieve it. If you do not... all will be lost!");
            AddChoice("Continue", Buttons.A, HotelRoom2);
		}
		
        /// <summary>
        /// Act 3 start room. It calls AddInventoryButton on every visit and keeps savegameLocation
        /// at savegameLocationAct3Start. Returning here from the hall or the suitcase restores that
        /// location, unlike the other hotel scenes, which set the empty string.
        /// </summary>
        public void HotelRoom2(Object sender, EventArgs args)
        {
            AddInventoryButton();
            savegameLocation = savegameLocationAct3Start;
            UpdateBackground("bedroom");
                AddText("You are in a plush hotel room, much more finely furnished than the guest house you stayed at near the Abbey.");
                AddChoice("Exit room", Buttons.A, HotelHall2);
                AddChoice("Examine suitcase", Buttons.B, HotelRoom2ExamineSuitcase);
        }

        /// <summary>
        /// Suitcase search, which gives the socks once.
        /// </summary>
        public void HotelRoom2ExamineSuitcase(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("bedroom");
            // Both flags are tested and both are added. If found_sock is later removed with
            // RemoveAction, already_found_sock still keeps the suitcase empty.
            if (!actions.Contains(Action.already_found_sock)
                && !actions.Contains(Action.found_sock))
            {
                AddText("You open your suitcase to find a pair of socks. And very nice they are too.");
                AddAction(Action.found_sock);
                AddAction(Action.already_found_sock);
            }
            else
            {
                AddText("You open up your suitcase to find... nothing.");
            }
                // Returns to HotelRoom2, which sets savegameLocation back to the Act 3 start.
                AddChoice("Continue", Buttons.A, HotelRoom2);
        }

        /// <summary>
        /// Central hall. It links the player's room, the stairs and the halls on either side.
        /// </summary>
        public void HotelHall2(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("hallway");
                AddText("You are in a hallway in the hotel, standing in front a guest room.");
                AddChoice("Enter room", Buttons.Y, HotelRoom2, "door_open_2");
                AddChoice("Go down stairs", Buttons.A, HotelStairs, "footsteps-4");
                AddChoice("Go east along hall", Buttons.B, HotelHall3);
                AddChoice("Go west along hall", Buttons.X, HotelHall1);
        }

        /// <summary>
        /// Hall in front of room 1.
        /// </summary>
        public void HotelHall1(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("hallway");
                AddText("You are in a hallway in front of a hotel room.");
            // found_room_1_key decides where the same Y choice goes: to HotelRoom1 if it is held,
            // otherwise to HotelRoom1Failed, which returns here.
            if (actions.Contains(Action.found_room_1_key))
            {
                    AddChoice("Enter room", Buttons.Y, HotelRoom1, "door_open_2");
            }
            else
            {
                    AddChoice("Enter room", Buttons.Y, HotelRoom1Failed, "knocking_on_door_2");
            }
                AddChoice("Go east along hall", Buttons.B, HotelHall2);
        }

        /// <summary>
        /// Room 1, reached only through HotelHall1 with the key. Its search choices return here.
        /// </summary>
        public void HotelRoom1(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("bedroom");
                AddText("You are in a finely furnished hotel room. There's a bed in the centre of a room and a large wardrobe to the side.");
                AddChoice("Examine bed", Buttons.Y, HotelRoom1ExamineBed);
                AddChoice("Exit room", Buttons.A, HotelHall1);
                AddChoice("Examine wardrobe", Buttons.B, HotelRoom1ExamineWardrobe);
        }

        /// <summary>
        /// Text only. It changes no flags.
        /// </summary>
        public void HotelRoom1ExamineBed(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("bedroom");
                AddText("You check inside the bed, under the bed, behind the bed... nothing.");
                AddChoice("Continue", Buttons.A, HotelRoom1);
        }
        
        /// <summary>
        /// The restaurant key is granted, with the success sound, only while found_restaurant_key
        /// is absent. Later visits show just the clothes.
        /// </summary>
        public void HotelRoom1ExamineWardrobe(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("bedroom");
            if (actions.Contains(Action.found_restaurant_key))
            {
                    AddText("You look inside the wardrobe to find an odd assortment of clothes.");
            }
            else
            {
                    AddText("You look inside the wardrobe to find an odd assortment of clothes. You are inspecting a pair of trousers when a key falls out. " +
                    "It appears to be a key to the restaurant.");
                        AddAction(Action.found_restaurant_key);
                GameBase.ptr.AudioManager.PlaySound(successSound);
            }
                AddChoice("Continue", Buttons.A, HotelRoom1);
        }

        /// <summary>
        /// Uses the hallway background because the player never gets into the room. It returns to
        /// HotelHall1.
        /// </summary>
        public void HotelRoom1Failed(Object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("hallway");
                AddText("You attempt to enter the room but it seems to be locked.");
                AddChoice("Continue", Buttons.A, HotelHall1);
        }
    }
}
