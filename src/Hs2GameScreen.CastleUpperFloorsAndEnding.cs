/*
 * Runs the text-adventure scenes for the castle's first and second floors and the closing
 * sequence, as handlers of one partial screen class. Each handler redraws a scene: it sets the
 * background, adds descriptive text and registers button choices whose handlers are the next
 * scenes, so play moves from handler to handler through AddChoice callbacks. Progress lives in the
 * shared actions collection. Flags added here open the stair door, open the locked exhibits room,
 * limit item pickups to once and pick which ending is shown. Every scene handler clears
 * savegameLocation, and WinGame replaces this screen with a series of scrolling text screens.
 */
using System;
using _Core;
using _Core.UIComponents;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

/// <summary>
/// Background content
/// All text and transitions managed by this class
/// </summary>
namespace _Game
{
	partial class Hs2GameScreen : GameScreen
	{
		/// <summary>
		/// First-floor hub, and one of only two handlers here that set mapName. The Y button leads
		/// to one of three handlers depending on progress: the stairs if the floor is unlocked, the
		/// magic word if it has been discovered, and otherwise the locked-door message.
		/// </summary>
		public void CastleStairsFirstFloor(object sender, EventArgs args)
		{
			mapName = "map_castle_floor_1";
			savegameLocation = String.Empty;
			UpdateBackground ("castle_stairwell");

			// second_floor_unlocked is checked before discovered_magic_word. Once the word has
			// been spoken, the say-word option disappears and the stairs choice takes its place,
			// with the footsteps sound passed as the optional fourth argument.
			if(actions.Contains(Action.second_floor_unlocked))				
			{
				AddText ("You are on the first floor of the castle. In front of you is the stairs up to the second floor.");
				AddChoice ("Go upstairs to second floor", Buttons.Y, new EventHandler(CastleStairsSecondFloor),"footsteps-4");
			}
			else
			{
				AddText ("You are on the first floor of the castle. In front of you, blocking the stairs up, is a large wooden door. It has a picture of a snake on it.");
				// Without the discovered flag, the Y choice still reads as going upstairs but
				// routes to CastleStairsSecondFloorFail, so the player learns the door is shut
				// only after pressing it.
				if (actions.Contains (Action.discovered_magic_word)) 
				{
					AddChoice ("Say magic word", Buttons.Y, new EventHandler (CastleStairsSecondFloorSayMagicWord));
				} 
				else 
				{
					AddChoice ("Go upstairs to second floor", Buttons.Y, new EventHandler (CastleStairsSecondFloorFail));
				}
			}

			AddChoice ("Go downstairs to first floor", Buttons.A, new EventHandler(CastleStairsGroundFloor),"footsteps-4");
			AddChoice ("Go east to bedroom", Buttons.B, new EventHandler(CastleBedroom3));  
			AddChoice ("Go west to bedroom", Buttons.X, new EventHandler(CastleBedroom2));      
		}

		/// <summary>
		/// Adds the unlock flag before offering Continue. Continue calls back into
		/// CastleStairsFirstFloor, which reads the flag and builds the stairs choice instead of the
		/// door. Example: with discovered_magic_word set, pressing Y and then Continue shows "Go
		/// upstairs to second floor" on Y.
		/// </summary>
		public void CastleStairsSecondFloorSayMagicWord(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("museum_stairwell");
			// Because the stairwell then takes its first branch, this handler is no longer
			// offered, so the flag is added only once through this path.
			AddAction (Action.second_floor_unlocked);
			GameBase.ptr.AudioManager.PlaySound (successSound);

			AddText ("You say the word you found written on the scroll in the safe; \"Ascension\". You clear a click from behind the doors and they swing open. It must be some kind of voice activation device. The stairs to the next floor are now available.");
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleStairsFirstFloor));
		}

		/// <summary>
		/// Changes no flags and returns to the stairwell, so the player can retry as often as they
		/// like. Only having discovered_magic_word changes the outcome.
		/// </summary>
		public void CastleStairsSecondFloorFail(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("museum_stairwell");
			AddText ("The door blocking your way won't open. There are no door handles and no obvious way to open it.");
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleStairsFirstFloor));
		}

		/// <summary>
		/// Guest bedroom east of the stairwell. Its north choice leads to the children's bedroom,
		/// and its west choice returns to the stairs.
		/// </summary>
		public void CastleBedroom3(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("bedroom");
			AddText ("You are in one of the guest bedrooms. There's a four poster bed here but not much else.");       
			AddChoice ("Go north to childrens bedroom", Buttons.Y, new EventHandler(CastleBedroomChildren));  
			AddChoice ("Go west to stairwell", Buttons.X, new EventHandler(CastleStairsFirstFloor));
		}

		/// <summary>
		/// Guest bedroom west of the stairwell. It mirrors CastleBedroom3, but its north choice
		/// leads to the master bedroom.
		/// </summary>
		public void CastleBedroom2(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("bedroom");
			AddText ("You are in one of the guest bedrooms. There's a four poster bed here but not much else.");       
			AddChoice ("Go north to master bedroom", Buttons.Y, new EventHandler(CastleBedroom1));  
			AddChoice ("Go east to stairwell", Buttons.B, new EventHandler(CastleStairsFirstFloor));
		}

		/// <summary>
		/// Children's bedroom hub. Each examine choice shows one paragraph and returns here on A.
		/// Only the doll's house reads or changes any flag.
		/// </summary>
		public void CastleBedroomChildren(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_childrens_bedroom");
			AddText ("You are in a childrens bedroom. There's a small cot at the end of the room with several toys and a rocking horse scattered around the room. There's a large doll's house here. The room is dusty and looks as though it hasn't been lived in in quite some time.");
			AddChoice ("Examine cot", Buttons.Y, new EventHandler (CastleBedroomChildrenExamineCot));
			AddChoice ("Go south to bedroom", Buttons.A, new EventHandler(CastleBedroom3));  
			AddChoice ("Examine dolls house", Buttons.B, new EventHandler(CastleBedroomChildrenExamineDollsHouse));  
			AddChoice ("Examine rocking horse", Buttons.X, new EventHandler(CastleBedroomChildrenExamineRockingHouse)); 
		}

		/// <summary>
		/// One-time pickup of the magnifying glass. The success sound plays only on the pickup
		/// branch.
		/// </summary>
		public void CastleBedroomChildrenExamineDollsHouse(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_childrens_bedroom");

			// The pickup needs both flags to be absent, and both are added together. If only one
			// is cleared later, a second pickup is still blocked. Example: with
			// found_magnifying_glass removed and already_found_magnifying_glass kept, the short
			// text shows and nothing is added.
			if(!actions.Contains(Action.already_found_magnifying_glass) && !actions.Contains(Action.found_magnifying_glass))
			{
				AddText("The dolls house is sparsley furnished, and contains some bits of furniture and plenty of dust. For some reason there's also a magnifying glass here, which you take.");
				AddAction(Action.found_magnifying_glass);
				AddAction(Action.already_found_magnifying_glass);
				GameBase.ptr.AudioManager.PlaySound (successSound);
			}
			else
			{
				AddText("The dolls house is sparsley furnished, and contains some bits of furniture and plenty of dust.");
			}

			AddChoice ("Continue", Buttons.A, new EventHandler (CastleBedroomChildren));  
		}

		public void CastleBedroomChildrenExamineRockingHouse(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_childrens_bedroom");
			AddText ("The rocking horse looks like something of an antique, as though it was made in the 18th century. It regards you with forlorn eyes.");
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleBedroomChildren));  
		}

		public void CastleBedroomChildrenExamineCot(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_childrens_bedroom");
			AddText ("You take a close look at the cot. It's filthy. It's obvious that there hasn't been a baby in this cot for a very long time.");            
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleBedroomChildren));  
		}

		/// <summary>
		/// Master bedroom, reached from the west guest bedroom. Its east choice is the way into the
		/// bathroom.
		/// </summary>
		public void CastleBedroom1(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("bedroom");
			AddText ("You are in what looks like the master bedroom. There's a large double bed in the room. The headboard of the bed is a crest showing a castle surrounded by skulls. There's a dressing gown on a hanger behind the door.");
			AddChoice ("Examine dressing gown", Buttons.Y, new EventHandler (CastleBedroom1ExamineDressingGown));
			AddChoice ("Go south to bedroom", Buttons.A, new EventHandler(CastleBedroom2));  
			AddChoice ("Go east to bathroom", Buttons.B, new EventHandler(CastleBathroom));  
        }

		/// <summary>
		/// Same two-flag pickup rule as the doll's house, here for the white gloves. Both
		/// already_found_white_gloves and found_white_gloves must be absent. Both are added on
		/// pickup, so the gloves can be taken only once.
		/// </summary>
		public void CastleBedroom1ExamineDressingGown(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("bedroom");

            if(!actions.Contains(Action.already_found_white_gloves) && !actions.Contains(Action.found_white_gloves))
            {
				GameBase.ptr.AudioManager.PlaySound (successSound);
                AddAction(Action.already_found_white_gloves);
                AddAction(Action.found_white_gloves);    
                AddText("The dressing gown is made of silk with an oriental pattern on the back. In the pockets you find white silk gloves, with the insignia of a snake on them. You take the gloves.");
            }
            else
            {
                AddText("The dressing gown is made of silk with an oriental pattern on the back.");
            }

            AddChoice ("Continue", Buttons.A, new EventHandler(CastleBedroom1));  
        }         

		/// <summary>
		/// The mirror is the only examine option here, and it is bound to A, the button the other
		/// scenes use for Continue.
		/// </summary>
		public void CastleBathroom(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("bathroom");
			AddText ("You are in an old-fashioned bathroom. There's an iron bath and a cracked mirror on the wall. It looks like someone isn't too fussed about keeping themselves clean.");       
			AddChoice("Examine mirror",Buttons.A, new EventHandler(CastleBathroomExamineMirror));
			AddChoice ("Go west to master bedroom", Buttons.X, new EventHandler(CastleBedroom1));
		}

		public void CastleBathroomExamineMirror(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("bathroom");
			AddText ("You look at the mirror to see... nothing. Being a creature of the night of course you have no reflection...");       
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleBathroom));
		}

		/// <summary>
		/// Second-floor hub. It sets mapName to the second-floor map and splits into two wings:
		/// west through CastleExhibits2, and east through CastleExhibits5, which holds the locked
		/// door.
		/// </summary>
		public void CastleStairsSecondFloor(object sender, EventArgs args)
		{
			mapName = "map_castle_floor_2";
			savegameLocation = String.Empty;
			UpdateBackground ("castle_stairwell");
			AddText ("You are at the second floor stairwell. This part of the castle is very different to the other floors. Rather than using the original castle features it has all been furnished in a modern style. A sign reads \"Exhibition Floor\"");
			AddChoice ("Go downstairs to first floor", Buttons.A, new EventHandler(CastleStairsFirstFloor),"footsteps-4");
			AddChoice ("Go east to exhibits room ", Buttons.B, new EventHandler(CastleExhibits5));  
			AddChoice ("Go west to exhibits room", Buttons.X, new EventHandler(CastleExhibits2));    
		}

		/// <summary>
		/// Treasures room, reached from CastleExhibits2 to the south. Its paintings lead to the
		/// Picasso, where the golden key that opens the east wing's door is found.
		/// </summary>
		public void CastleExhibits1(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("According to the sign you are in a room dedicated to the treasures of the world. There are all manner of exhibits here. Statues, manuscripts, and weapons are all on display.");
			AddChoice ("Examine statues", Buttons.Y, new EventHandler (CastleExhibits1Statues));
			AddChoice ("Go south to alien exhibits room", Buttons.A, new EventHandler(CastleExhibits2));
			AddChoice ("Examine paintings", Buttons.B, new EventHandler(CastleExhibits1Paintings));
			AddChoice ("Examine weapons", Buttons.X, new EventHandler(CastleExhibits1ExamineWeapons));
		}

		public void CastleExhibits1Statues(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("Many of the sculptures are from ancient Rome or Greece. Everything you saw in the British museum pales into insignficance compared to these fine works of art.");
			AddChoice ("Continue", Buttons.A, new EventHandler (CastleExhibits1));
		}

		/// <summary>
		/// The Picasso choice is added after Continue and uses Y, so this scene offers two buttons
		/// instead of the single Continue of the other examine scenes.
		/// </summary>
		public void CastleExhibits1Paintings(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("Looking at the impressive set of paintings you can see works by Rembrandt, van Gogh and Picasso. All of the artwork was previously thought lost or destroyed.");
			AddChoice("Continue", Buttons.A, new EventHandler(CastleExhibits1));
			AddChoice("Look at Picasso", Buttons.Y, new EventHandler(CastleExhibits1PaintingsExaminePicasso));
		}

		/// <summary>
		/// Gives the golden key once. found_final_key is the only flag for this pickup, unlike the
		/// two-flag items in the bedrooms.
		/// </summary>
		public void CastleExhibits1PaintingsExaminePicasso(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");

			// If the key is already held, only the painting description appears. Revisiting never
			// adds the flag or plays the sound again.
			if(this.actions.Contains(Action.found_final_key))
			{
				AddText ("The painting is entitled \"The Amulet\", and is a jumbled sequence of jagged colored lines.");
			}
			else
			{
				AddText ("The painting is entitled \"The Amulet\", and is a jumbled sequence of jagged colored lines. Underneath the painting is a table with a golden key on it. You take the key.");
				AddAction(Action.found_final_key);
				GameBase.ptr.AudioManager.PlaySound (successSound);
			}
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits1));
		}

		public void CastleExhibits1ExamineWeapons(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("There are weapons from all thoughout history, all in remarkable condition. You see a spear next to a legionnaires helmet. The sign reads \"spear of Christ\".");
			AddChoice("Continue", Buttons.A, new EventHandler(CastleExhibits1));
		}             

		/// <summary>
		/// West exhibits room. Its north choice leads to the treasures room, and its B choice
		/// returns to CastleStairsSecondFloor.
		/// </summary>
		public void CastleExhibits2(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("You are in a large rectangular room, the only light comes from glowing red lights in the walls. There are various display cases to be seen. Pride of place is given to a cylindrical object lying horizontally in the middle of the room.");   
			AddChoice ("Go north to exhibits room", Buttons.Y, new EventHandler(CastleExhibits1));   
			AddChoice ("Examine cylindrical object", Buttons.A, new EventHandler(CastleExhibits2ExamineGrey)); 
			AddChoice ("Go south to first floor stairs", Buttons.B, new EventHandler(CastleStairsSecondFloor));   
			AddChoice ("Examine display cases", Buttons.X, new EventHandler(CastleExhibits2ExamineDisplayCases));     
		}

		public void CastleExhibits2ExamineGrey(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("There is a glass pane in the object. Upon close examination you are stunned to see that the object contains what looks very much like a gray alien. It looks asleep, as though it is in some kind of suspended animation.");   
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits2));
		}

		public void CastleExhibits2ExamineDisplayCases(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("The cases appear to contain different objects. Some are levitating with no obvious power source, some are seen to be gently changing into different shapes. The signs indicate them to be examples of recovered alien technology.");   
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits2));
		}             

		/// <summary>
		/// East exhibits room. It is the hub for the animal cases and the werewolf container, and
		/// the gate to the occult room.
		/// </summary>
		public void CastleExhibits5(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("This room has many animals in cases, skeletons and hides. Though there is something about them seems unfamiliar and unnatural...");   
			// The north choice is fixed when this scene is built. With found_final_key it goes to
			// CastleExhibits4Success with the door sound; otherwise it goes to
			// CastleExhibits4Fail. A key picked up later takes effect only when this handler runs
			// again, for example after walking back from the west wing.
			if(this.actions.Contains(Action.found_final_key))
			{
				AddChoice ("Go north to exhibits room", Buttons.Y, new EventHandler(CastleExhibits4Success),"keys_lock_or_unlock_wooden_door");         
			}
			else
			{
				AddChoice ("Go north to exhibits room", Buttons.Y, new EventHandler(CastleExhibits4Fail));         
			}
			AddChoice ("Examine animals", Buttons.A, new EventHandler(CastleExhibits5ExamineAnimals));   
			AddChoice ("Examine skeletons", Buttons.B, new EventHandler(CastleExhibits5ExamineSkeletons)); 		 
			AddChoice ("Go west to first floor stairs", Buttons.X, new EventHandler(CastleStairsSecondFloor));   
		}

		public void CastleExhibits5ExamineAnimals(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("There are all kinds of strange animals in the display cases. A snake with two heads, the well preserved carcass of a bird that looks suspiciously like a dodo, a large egg that looks as though it's thousands of years old. There's a ten foot tall upright container here.");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits5));
			// The container scene is reachable only through this examine choice, which is added
			// after Continue on Y.
			AddChoice ("Examine upright container", Buttons.Y, new EventHandler(CastleExhibits5ExamineWerewolfContainer));
		}

		/// <summary>
		/// Branches on freed_werewolf. Once the man is freed, the container offers only Continue.
		/// Before that, it offers opening or leaving him, and the open choice is the only place
		/// here that sets the flag WinGame reads.
		/// </summary>
		public void CastleExhibits5ExamineWerewolfContainer(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");

			if(this.actions.Contains(Action.freed_werewolf))
			{
				AddText ("The container has a man inside. There's a man inside crouching on the floor. Since you disabled the locks he seems to be slowly waking up...");    
				AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits5ExamineAnimals));
			}
			else
			{
				AddText ("You look inside the case to see the subdued eyes of a man looking back at you. He has been restrained by chains and appears to have tubes running into his arms. There is a display on the outside of the container that seems to show the cycle of the moon. You could free him... but you might live to regret it...");    
				AddChoice("Open case and free him", Buttons.X, new EventHandler(CastleExhibits5ExamineWerewolfContainerOpen));
				AddChoice("Leave him alone", Buttons.B, new EventHandler(CastleExhibits5ExamineWerewolfContainerOpenFail));				
			}
		}

		/// <summary>
		/// Leaving him changes no flag, so the open and leave choices are offered again on the next
		/// visit.
		/// </summary>
		public void CastleExhibits5ExamineWerewolfContainerOpenFail(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("You back away from the case, leaving the poor unfortunate man trapped inside to his fate...");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits5ExamineAnimals));
		}

		/// <summary>
		/// Sets freed_werewolf, which decides the ending. The container scene then stops offering
		/// the open choice, so this handler is not offered again.
		/// </summary>
		public void CastleExhibits5ExamineWerewolfContainerOpen(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");

			AddAction(Action.freed_werewolf);
			GameBase.ptr.AudioManager.PlaySound (successSound);
			AddText ("You carefully disable the locking mechanism of the case using a console. The man, now freed, collapses to the floor. However he is too drugged to communicate with you...");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits5ExamineAnimals));
		}

		public void CastleExhibits5ExamineSkeletons(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("There's a dinosaur skeleton next to the skeleton of a hominid with a strangely shaped skull. The missing link?");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits5));
		}

		/// <summary>
		/// Reached from CastleExhibits5 when the key is held. It shows the unlock text and moves on
		/// to the occult room.
		/// </summary>
		public void CastleExhibits4Success(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("Using the golden key you found earlier you enter the next exhibits room...");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits4));
		}

		/// <summary>
		/// Keeps no state and sends the player back to CastleExhibits5, where the north choice is
		/// rebuilt from the current flags.
		/// </summary>
		public void CastleExhibits4Fail(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("castle_museum");
			AddText ("The door to the next room is locked.");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits5));
		}

		/// <summary>
		/// Occult room. Its single choice starts a fixed chain: the casket, then the collector
		/// text, then WinGame, with no way back to earlier rooms.
		/// </summary>
		public void CastleExhibits4(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("pentangle");
			AddText ("You are in a room dedicated to the occult. There's a single funeral casket in the middle of the room. It appears to be open, and there's a red glow coming from the inside. You feel strangely weak in this room for some reason...");    
			AddChoice ("Examine casket", Buttons.A, new EventHandler(CastleExhibits4ExamineCasket));
		}

		public void CastleExhibits4ExamineCasket(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("pentangle");
			AddText ("The casket is lined with padded white silk. Inside you see a box of polished ivory. You take out the box and open it to reveal... the holy Amulet you have been searching for!");    
			AddChoice ("Continue", Buttons.A, new EventHandler(CastleExhibits4ExamineCasketEnd));
		}

		/// <summary>
		/// Last scene before the ending. Continue calls WinGame directly, so any flag the player
		/// holds at this point is final for the ending.
		/// </summary>
		public void CastleExhibits4ExamineCasketEnd(object sender, EventArgs args)
		{
			savegameLocation = String.Empty;
			UpdateBackground ("pentangle");
			AddText ("You reach inside the casket and take out the amulet. However you are just about to make your escape when you hear a sound from behind you. You turn around to see a tall thin man emerging from a hidden doorway. You instantly recognize him as the man from the guest house in France... the owner of this castle... \"The Collector\"...");    
			AddChoice ("Continue", Buttons.A, new EventHandler(WinGame));
		}

		/// <summary>
		/// Ends the game. It adds no choices and does not touch savegameLocation. All remaining
		/// narration goes to new Hs2TextScreen instances that share the pentangle background and
		/// ScrollingTextScreenFadeTime.
		/// </summary>
		public void WinGame(object sender, EventArgs args)
		{
			GameBase.ptr.RemoveScreen(this);

			// Werewolf is free
			if (this.actions.Contains(Action.freed_werewolf))
			{
				// With freed_werewolf set, two screens are added, first the escape-and-return text
				// and then the werewolf scene. Without the flag, a single loss text is added
				// instead. This is also the only ending branch that plays the success sound.
				GameBase.ptr.AudioManager.PlaySound (successSound);
				string winText1 = String.Format("You manage to crawl out of the room, and once clear of the castle your strength begins to return. "+
					"During the days that follow you investigate the details surrounding the amulet, and discover it was stolen from a temple "+
					"near Jerusalem during the first crusade. You travel to the holy land and return the amulet to its rightful owners. No more will your family line be "+
					"afflicted by the curse, never again will your descendants be summoned to Synefen house to receive their \"inheritance\".\n\nAs for you, an eternity of wandering the earth as an immortal is your only reward...");
				GameBase.ptr.AddScreen(new Hs2TextScreen(winText1,"textures/backgrounds/pentangle",ScrollingTextScreenFadeTime));

				string winText2 = String.Format("As the man known as \"The Collector\" advances to seal you into the casket to a terrible fate another figure "+ 
					"looms large in the doorway. It is the man you freed earlier, now taken the form of a werewolf. He leaps forward and cuts down the owner of the castle with a single swipe of "+
					"his huge arm, then feasts on his flesh in front of you. The werewolf turns in your direction to give you a look of gratitude before bounding away into the night...");
				GameBase.ptr.AddScreen(new Hs2TextScreen(winText2,"textures/backgrounds/pentangle",ScrollingTextScreenFadeTime));
			}
			else
			{              
				// Player loses and is trapped in the casket...
				string loseText = String.Format("Unable to offer any resistance, you are bundled into the open casket by \"The Collector\", " +
					"condemned to spend an eternity as little more than a curiosity in a museum of the occult. How ironic that your " +
                                  "adventure started in a museum and you will now live out the rest of your days in one...\n\nYour adventure ends here...");
				// The loss path adds one screen before the shared outro, so this path adds two
				// screens in total against three on the werewolf path.
				GameBase.ptr.AddScreen(new Hs2TextScreen(loseText,"textures/backgrounds/pentangle",ScrollingTextScreenFadeTime));
			}

			// Boilerplate outro
			string outroText = String.Format("\"I am glad to welcome you here. It took a great deal of planning to draw you to this place. Do not try to escape, for your powers as a creature of the night are useless in this room. You see, you are bathed in a special " +
                          "ultraviolet light that weakens you considerably. Get used to this room, as you have now become my latest exhibit!\" he says.\n\n" +
					"You realize that the casket is intended as your new resting place, and that the amulet was simply a means to lure you here. You collapse to the floor, too weak to resist...");
			// The outro is added last on both paths, after the screens specific to each branch, so
			// every ending includes the collector's speech.
			GameBase.ptr.AddScreen(new Hs2TextScreen(outroText,"textures/backgrounds/pentangle",ScrollingTextScreenFadeTime));
		}
	}
}
