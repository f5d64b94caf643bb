/*
 * These handlers run the courtyard tile puzzle and the castle ground floor as a branching text
 * adventure on one partial game screen. Each handler is a menu step: it sets the save location and
 * the background, writes the scene text, and registers button choices that point to the next
 * handler. Progress lives in the shared actions set, which handlers read with Contains and change
 * with AddAction and RemoveAction. Earlier steps open later ones this way: the glasses reveal the
 * safe, the meat gets rid of the dog, and the gloves plus magnifying glass reveal the scroll's
 * word.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
 

using _Core;

namespace _Game
{
	partial class Hs2GameScreen : GameScreen
	{
		/// <summary>
		/// Shows the sign's message and returns to the courtyard. Clearing savegameLocation here,
		/// as most handlers in this file do, leaves this screen without a save location; only the
		/// castle entrance sets a non-empty one.
		/// </summary>
		public void CourtyardExamineSign(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("The sign reads; \"wheN you arE Not wisE, Never Welcome Noise\"");
			AddChoice("Continue", Buttons.A, this.Courtyard);
		}

		/// <summary>
		/// Flavour text hinting that the tiles are more than decoration, which leads into the Tile1
		/// to Tile7 path below.
		/// </summary>
		public void CourtyardExamineTile(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("The tiles don't look like ordinary tiles. You get the impression that they are maintained regularly for some reason, as though they are more than they seem. More than just floor decoration... ");
			AddChoice("Continue", Buttons.A, this.Courtyard);
		}

		/// <summary>
		/// Game-over path for any wrong tile. This screen is removed from GameBase before the
		/// scrolling text screen is added, so the text screen replaces this one rather than sitting
		/// over a live menu. No state is saved or reset here.
		/// </summary>
		public void TileFail(Object sender, EventArgs args)
		{
			GameBase.ptr.RemoveScreen(this);
			var text = "Your foot triggers a mechanism as you step on the tile. From your side you hear a whoosing sound; a poisoned dart hits you. In moments you find yourself collapsing on the floor, losing your conciousness... forever. Your adventure ends here!";
			GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
		}

		/// <summary>
		/// First safe tile. Each tile handler offers four directions on the Y, A, B and X buttons;
		/// a single direction moves on, one moves back, and the rest call TileFail. The only safe
		/// route is Tile1 east, Tile2 north, Tile3 east, Tile4 north, Tile5 west, Tile6 north,
		/// Tile7 north to the castle entrance.
		/// </summary>
		public void Tile1(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens.");
			AddChoice("Go north", Buttons.Y, this.TileFail);
			// South from the first tile leads back to the courtyard menu, so this is the only way
			// off the tiles other than finishing or failing.
			AddChoice("Go south", Buttons.A, this.Courtyard);
			AddChoice("Go east", Buttons.B, this.Tile2);
			AddChoice("Go west", Buttons.X, this.TileFail);
		}

		/// <summary>
		/// From Tile2 north moves forward and west goes back to Tile1; south and east fail.
		/// </summary>
		public void Tile2(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens.");
			AddChoice("Go north", Buttons.Y, this.Tile3);
			AddChoice("Go south", Buttons.A, this.TileFail);
			AddChoice("Go east", Buttons.B, this.TileFail);
			AddChoice("Go west", Buttons.X, this.Tile1);
		}

		/// <summary>
		/// From Tile3 east moves forward and south returns to Tile2.
		/// </summary>
		public void Tile3(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens.");
			AddChoice("Go north", Buttons.Y, this.TileFail);
			AddChoice("Go south", Buttons.A, this.Tile2);
			AddChoice("Go east", Buttons.B, this.Tile4);
			AddChoice("Go west", Buttons.X, this.TileFail);
		}

		/// <summary>
		/// From Tile4 north moves forward and west returns to Tile3.
		/// </summary>
		public void Tile4(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens.");
			AddChoice("Go north", Buttons.Y, this.Tile5);
			AddChoice("Go south", Buttons.A, this.TileFail);
			AddChoice("Go east", Buttons.B, this.TileFail);
			AddChoice("Go west", Buttons.X, this.Tile3);
		}

		/// <summary>
		/// From Tile5 the route turns west to Tile6, and south returns to Tile4; north and east
		/// fail.
		/// </summary>
		public void Tile5(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens.");
			AddChoice("Go north", Buttons.Y, this.TileFail);
			AddChoice("Go south", Buttons.A, this.Tile4);
			AddChoice("Go east", Buttons.B, this.TileFail);
			AddChoice("Go west", Buttons.X, this.Tile6);
		}

		/// <summary>
		/// From Tile6 north moves forward; east, not west, goes back, because Tile6 was reached by
		/// going west from Tile5.
		/// </summary>
		public void Tile6(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens.");
			AddChoice("Go north", Buttons.Y, this.Tile7);
			AddChoice("Go south", Buttons.A, this.TileFail);
			AddChoice("Go east", Buttons.B, this.Tile5);
			AddChoice("Go west", Buttons.X, this.TileFail);
		}

		/// <summary>
		/// Last tile. North leaves the puzzle for the castle entrance and south goes back to Tile6.
		/// </summary>
		public void Tile7(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("courtyard");
			AddText("You step onto the tile and nothing happens. You are one step away from reaching the Castle entrance.");
			AddChoice("Go north to Castle entrance", Buttons.Y, this.CastleGroundFloorEntrance);
			AddChoice("Go south", Buttons.A, this.Tile6);
			AddChoice("Go east", Buttons.B, this.TileFail);
			AddChoice("Go west", Buttons.X, this.TileFail);
		}

		/// <summary>
		/// The entrance is the one handler in this file that sets a non-empty savegameLocation and
		/// adds the inventory button. It also switches mapName to the ground-floor map, so coming
		/// back here through any path sets that state again.
		/// </summary>
		public void CastleGroundFloorEntrance(Object sender, EventArgs args)
		{
			this.mapName = "map_castle_floor_0";
			this.savegameLocation = savegameLocationAct4GroundFloor;
			UpdateBackground("castle_armor");
			AddInventoryButton();
			AddText("You are in the ground floor entrance of the castle interior. There are suits of armor here, and a large tapestry hanging on the wall. A hallway leads to the north.");
			AddChoice("Go north to hallway", Buttons.Y, this.CastleHallway);
			AddChoice("Examine armor", Buttons.B, this.CastleGroundFloorEntranceExamineArmor);
			AddChoice("Examine tapestry", Buttons.X, this.CastleGroundFloorEntranceExamineTapestry);
		}

		/// <summary>
		/// Description only; returns to the entrance, which sets mapName and the save location
		/// again.
		/// </summary>
		public void CastleGroundFloorEntranceExamineTapestry(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("castle_armor");
			AddText("The thick tapestry looks as though it was woven from thick streams of cotton and is over thirty feet long. It depicts scenes of medieval battle in the holy land against armies of Saracens.");
			AddChoice("Continue", Buttons.A, this.CastleGroundFloorEntrance);
		}

		/// <summary>
		/// Description only; the shield insignia is flavour and sets no action.
		/// </summary>
		public void CastleGroundFloorEntranceExamineArmor(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("castle_armor");
			AddText("The armor looks very old. There are two suits, both the same size, holding a long spear. They both have the same insignia on the shield; a blood-red castle in flames...");
			AddChoice("Continue", Buttons.A, this.CastleGroundFloorEntrance);
		}

		/// <summary>
		/// Central hub of the ground floor, linking the stairs, entrance, dining room and sitting
		/// room to the Y, A, B and X buttons by compass direction.
		/// </summary>
		public void CastleHallway(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("hallway");
			AddText("You are in the hallway. To the north are stairs leading up to the next floor. There's a dining room to the east and a sitting room to the west.");
			AddChoice("Go north to stairs", Buttons.Y, this.CastleStairsGroundFloor);
			AddChoice("Go south to entrance", Buttons.A, this.CastleGroundFloorEntrance);
			AddChoice("Go east to dining room", Buttons.B, this.CastleDiningRoom);
			AddChoice("Go west to sitting room", Buttons.X, this.CastleSittingRoom);
		}

		/// <summary>
		/// Picks one of four room states from two flags. With found_safe and safe_opened the safe
		/// can be examined; with found_safe alone it offers the code entry; without found_safe it
		/// shows the painting, and the painting handler depends on found_glasses. For example, a
		/// player holding the glasses who has not yet examined the painting gets
		/// CastleSittingRoomExaminePaintingFoundSafe on A.
		/// </summary>
		public void CastleSittingRoom(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			// found_safe is set by the glasses painting handler and again by a wrong code press,
			// so once it is set the painting text and choice are never offered again.
			if (actions.Contains(Action.found_safe))
			{
				if (actions.Contains(Action.safe_opened))
				{
					AddText("You are in the castle sitting room. There are lots of leather armchairs here. The room has the aroma of cigar smoke and looks well lived in. There is an open wall-safe here with something inside...");
					AddChoice("Examine safe", Buttons.A, this.CastleSittingRoomExamineSafe);
				}
				else
				{
					AddText("You are in the castle sitting room. There are lots of leather armchairs here. The room has the aroma of cigar smoke and looks well lived in. There is a locked wall-safe here, that was hidden behind a painting.");
					AddChoice("Open safe", Buttons.A, this.CastleSittingRoomOpenSafe);
				}	
			}
			else
			{
				AddText("You are in the castle sitting room. There are lots of leather armchairs here. The room has the aroma of cigar smoke and looks well lived in. There's a painting on the wall.");
				if (actions.Contains(Action.found_glasses))
				{
					AddChoice("Examine painting", Buttons.A, this.CastleSittingRoomExaminePaintingFoundSafe);
				}
				else
				{
					AddChoice("Examine painting", Buttons.A, this.CastleSittingRoomExaminePainting);
				}
			}
			// These two exits are added after the branch, so every state of the room keeps the
			// reading room and the hallway on Y and B.
			AddChoice("North to reading room", Buttons.Y, this.CastleReadingRoom);
			AddChoice("Go east to hallway", Buttons.B, this.CastleHallway);
		}


		/// <summary>
		/// Result depends on what the player holds, tested in priority order. discovered_magic_word
		/// is checked first, so once the word is learned the scroll gives only a short reminder and
		/// the success sound never plays twice. With both found_white_gloves and
		/// found_magnifying_glass the word is revealed and recorded; with only one of them a hint
		/// names the missing piece; with neither the scroll is too fragile to handle.
		/// </summary>
		public void CastleSittingRoomExamineSafe(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");

			if (actions.Contains(Action.discovered_magic_word))
			{
				AddText("The safe contains a scroll, which you read earlier.");
			}
			else if (actions.Contains(Action.found_white_gloves) && actions.Contains(Action.found_magnifying_glass))
			{
				// Recording the action before the text makes a later visit take the first branch.
				AddAction(Action.discovered_magic_word);
				GameBase.ptr.AudioManager.PlaySound(successSound);
				AddText("The safe contains a scroll with a picture of a snake on it. You wear the silk gloves to handle the scroll and the magnifying glass to read it. Against a background of a snake you manage to discern a single word written on the scroll... \"Ascension\"");
			}
			else if (actions.Contains(Action.found_white_gloves) && !actions.Contains(Action.found_magnifying_glass))
			{
				AddText("The safe contains a scroll with a picture of a snake on it. Wearing the silk gloves to handle the scroll you see some writing on it, but it's too small to make out.");
			}
			else if (!actions.Contains(Action.found_white_gloves) && actions.Contains(Action.found_magnifying_glass))
			{
				AddText("The safe contains a scroll with a picture of a snake on it. You could use your magnifying glass to read it but you dare not handle the brittle paper without some special way to handle it.");
			}
			else
			{
				AddText("The safe contains a scroll with a picture of a snake on it. You would read the scroll but the parchment looks so brittle you dare not handle it.");
			}
			
			AddChoice("Continue", Buttons.A, this.CastleSittingRoom);
		}

		/// <summary>
		/// Start of the combination lock. The only correct sequence is 2, 4, 2, 1, 3, built from a
		/// chain of handlers, one per press; any wrong button at any step goes to
		/// CastleSittingRoomOpenSafeFail. The buttons are not mapped in numeric order: 1 is Y, 2 is
		/// A, 3 is X and 4 is B.
		/// </summary>
		public void CastleSittingRoomOpenSafe(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddText("The safe has four numbered buttons. You will need to press the buttons in the correct sequence to open it.");
			AddChoice("Press 1", Buttons.Y, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 2", Buttons.A, this.CastleSittingRoomOpenAttempt_1);
			AddChoice("Press 3", Buttons.X, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 4", Buttons.B, this.CastleSittingRoomOpenSafeFail);
		}

		/// <summary>
		/// Second press after a correct 2; only 4 (B) moves on.
		/// </summary>
		public void CastleSittingRoomOpenAttempt_1(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddText("You press button number 2");
			AddChoice("Press 1", Buttons.Y, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 2", Buttons.A, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 3", Buttons.X, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 4", Buttons.B, this.CastleSittingRoomOpenAttempt_2);
		}

		/// <summary>
		/// Third press after 2, 4; only 2 (A) moves on, so a repeated digit is valid here.
		/// </summary>
		public void CastleSittingRoomOpenAttempt_2(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddText("You press button number 4");
			AddChoice("Press 1", Buttons.Y, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 2", Buttons.A, this.CastleSittingRoomOpenAttempt_3);
			AddChoice("Press 3", Buttons.X, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 4", Buttons.B, this.CastleSittingRoomOpenSafeFail);
		}

		/// <summary>
		/// Fourth press after 2, 4, 2; only 1 (Y) moves on.
		/// </summary>
		public void CastleSittingRoomOpenAttempt_3(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddText("You press button number 2");
			AddChoice("Press 1", Buttons.Y, this.CastleSittingRoomOpenAttempt_4);
			AddChoice("Press 2", Buttons.A, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 3", Buttons.X, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 4", Buttons.B, this.CastleSittingRoomOpenSafeFail);
		}

		/// <summary>
		/// Last press after 2, 4, 2, 1; only 3 (X) opens the safe.
		/// </summary>
		public void CastleSittingRoomOpenAttempt_4(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddText("You press button number 1");
			AddChoice("Press 1", Buttons.Y, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 2", Buttons.A, this.CastleSittingRoomOpenSafeFail);
			AddChoice("Press 3", Buttons.X, this.CastleSittingRoomOpenSafeSuccess);
			AddChoice("Press 4", Buttons.B, this.CastleSittingRoomOpenSafeFail);
		}

		/// <summary>
		/// safe_opened is added before the player continues, so the sitting room then offers
		/// Examine safe instead of the code entry, and the safe never needs to be opened again.
		/// </summary>
		public void CastleSittingRoomOpenSafeSuccess(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddAction(Action.safe_opened);
			AddText("You hear a soft click and the safe door swings open...");
			GameBase.ptr.AudioManager.PlaySound(successSound);
			AddChoice("Continue", Buttons.A, this.CastleSittingRoomExamineSafe);
		}

		/// <summary>
		/// A wrong press sends the player back to the sitting room, where the whole sequence must
		/// start again from the first digit. It records found_safe again, which the sitting room
		/// needs to show the locked safe rather than the painting.
		/// </summary>
		public void CastleSittingRoomOpenSafeFail(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			GameBase.ptr.AudioManager.PlaySound("ui_select");
			AddAction(Action.found_safe);
			AddText("You press the button to hear a dull sound from the safe. You seem to have pressed the wrong button in the sequence...");
			AddChoice("Continue", Buttons.A, this.CastleSittingRoom);
		}

		/// <summary>
		/// Reached only when found_glasses is set. It adds found_safe, which switches the sitting
		/// room to its safe states.
		/// </summary>
		public void CastleSittingRoomExaminePaintingFoundSafe(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddAction(Action.found_safe);
			AddText("The painting appears to show the planets of the solar system. Using the glasses you can see that Mars and Jupiter are highlighted. Pressing them you hear a click, and you are able to move the painting to one side to reveal a safe.");
			GameBase.ptr.AudioManager.PlaySound(successSound);
			AddChoice("Continue", Buttons.A, this.CastleSittingRoom);
		}

		/// <summary>
		/// Version of the painting without the glasses; it sets no action, so the player can come
		/// back after getting the glasses.
		/// </summary>
		public void CastleSittingRoomExaminePainting(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("sitting_room");
			AddText("The painting appears to show the planets of the solar system, stretched in a line from the position of the sun.");
			AddChoice("Continue", Buttons.A, this.CastleSittingRoom);
		}

		/// <summary>
		/// The portrait choice on A changes with found_glasses, in the same way as the sitting room
		/// painting. The other exits do not depend on state.
		/// </summary>
		public void CastleDiningRoom(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("You are in a large dining room. There's a long mahogany table here with silver candlesticks on it. There are a number of portraits looking down from the wall, as well as a dumb waiter.");
			if (actions.Contains(Action.found_glasses))
			{
				AddChoice("Examine portraits", Buttons.A, this.CastleDiningRoomExaminePaintingWithGlasses);
			}
			else
			{
				AddChoice("Examine portraits", Buttons.A, this.CastleDiningRoomExaminePainting);
			}
			AddChoice("Examine dumb waiter", Buttons.Y, this.CastleDiningRoomExamineDumbWaiter);
			AddChoice("Examine table", Buttons.B, this.CastleDiningRoomExamineTable);
			AddChoice("West to hallway", Buttons.X, this.CastleHallway);
		}

		public void CastleDiningRoomExamineTable(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("There's a single chair at the head of the table, as though only one person ever dines here. There's a metal plate and goblet on a place mat here.");
			AddChoice("Continue", Buttons.A, this.CastleDiningRoom);
			// The fourth argument is a sound name, passed the same way as the names given to
			// PlaySound in this file.
			AddChoice("Examine goblet", Buttons.Y, this.CastleDiningRoomExamineGoblet, "beer_glasses_x2_clink_002");
		}

		/// <summary>
		/// Back goes to the table view, not straight to the dining room, so the goblet stays one
		/// level below the table.
		/// </summary>
		public void CastleDiningRoomExamineGoblet(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("The goblet looks as though it's made of solid gold. Who would use such an expensive item as a mere drinking vessel?");
			AddChoice("Continue", Buttons.A, this.CastleDiningRoomExamineTable);
		}

		/// <summary>
		/// Enter appears only from this description step, so the kitchen is reached by examining
		/// the dumb waiter first.
		/// </summary>
		public void CastleDiningRoomExamineDumbWaiter(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("The dumb waiter is a small elevator used for moving food between the kitchen and dining room. It looks big enough for you to fit into...");
			AddChoice("Continue", Buttons.A, this.CastleDiningRoom);
			AddChoice("Enter dumb waiter", Buttons.Y, this.CastleDiningRoomEnterDumbWaiter);
		}

		/// <summary>
		/// One-way trip to the kitchen; the return goes through CastleKitchen's A choice straight
		/// to the dining room.
		/// </summary>
		public void CastleDiningRoomEnterDumbWaiter(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("You get into the dumb waiter and press the button for the kitchen floor. After a brief, completely dark, somewhat terrifying minute the dumb waiter arrives at the kitchen level.");
			AddChoice("Continue", Buttons.A, this.CastleKitchen);
		}

		/// <summary>
		/// Version of the portrait without the glasses, with no state change.
		/// </summary>
		public void CastleDiningRoomExaminePainting(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("You recognize the portrait as the man known as \"The Collector\". He strikes you as a cold and illusive figure. There is not a hint of humanity behind those eyes...");
			AddChoice("Continue", Buttons.A, this.CastleDiningRoom);
		}

		/// <summary>
		/// Version of the portrait with the glasses. It describes the gloves and scroll as clues
		/// for the safe and sets no action.
		/// </summary>
		public void CastleDiningRoomExaminePaintingWithGlasses(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("dining_room");
			AddText("Looking at the portrait of \"The Collector\" whilst wearing the special glasses you find yourself looking at a wholly different picture. His skin looks pale, almost ghost-like, and his eyes seem to flame a fiery red. He is wearing white gloves with a snake on them 6and is holding a scroll.");
			AddChoice("Continue", Buttons.A, this.CastleDiningRoom);
		}

		/// <summary>
		/// Reached from the sitting room and leading on to the games room, so the glasses are found
		/// by going through here.
		/// </summary>
		public void CastleReadingRoom(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("library");
			AddText("You are in the reading room. There are large leather armchairs and all the walls are bookshelves. The occupant of this house is clearly an avid reader.");
			AddChoice("North to games room", Buttons.Y, this.CastleGamesRoom);
			AddChoice("South to sitting room", Buttons.A, this.CastleSittingRoom);
			AddChoice("Examine newspapers", Buttons.B, this.CastleReadingRoomExamineNewspapers);
			AddChoice("Examine books", Buttons.X, this.CastleReadingRoomExamineBooks);
		}

		/// <summary>
		/// The numbers printed in this text are the same sequence that the safe handlers accept, 2,
		/// 4, 2, 1, 3.
		/// </summary>
		public void CastleReadingRoomExamineNewspapers(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("library");
			AddText("It's a German newspaper, open at the puzzles page. You can see that the newspaper is out of date. It's dated from many years ago and the paper is starting to turn yellow. There's a sudoku puzzle but only 4 numbers have been filled in : 2, 4, 2, 1, 3.");
			AddChoice("Continue", Buttons.A, this.CastleReadingRoom);
		}

		/// <summary>
		/// Flavour text only; sets no action.
		/// </summary>
		public void CastleReadingRoomExamineBooks(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("library");
			AddText("The are many old books here. Looking around the room you can see the reader has an interest in subjects such as the paranormal and the occult. You can also see many books on martial arts and how to use weapons such as blades and guns. An odd assortment indeed.");
			AddChoice("Continue", Buttons.A, this.CastleReadingRoom);
		}

		/// <summary>
		/// Reached only by the dumb waiter. A returns to the dining room without another ride text.
		/// </summary>
		public void CastleKitchen(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("kitchen");
			AddText("You are in a kitchen. It's quite cramped, with ovens and other cooking equipment looking as though they haven't been used in some time. There's a dumb waiter in the wall which you can use to return to the dining room. Various kitchen knives hanging against the wall... so many sharp knives for such a small kitchen...");
			AddChoice("North to pantry", Buttons.Y, this.CastlePantry);
			AddChoice("Return to dining room", Buttons.A, this.CastleDiningRoom);
		}

		/// <summary>
		/// The pantry shares the kitchen background. The fridge choice on B is the only source of
		/// meat in this file.
		/// </summary>
		public void CastlePantry(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("kitchen");
			AddText("You are in the Castle pantry. There are cupboards full of tinned food packets. In fact you see very little fresh food anywhere. There seems to be more dog food than human food.");
			AddChoice("Go south to kitchen", Buttons.A, this.CastleKitchen);
			AddChoice("Examine fridge", Buttons.B, this.CastlePantryExamineFridge);
		}

		/// <summary>
		/// The meat can be taken once. Both flags are added together: found_meat is the item that
		/// feeding the dog removes, and already_found_meat stays for good. For example, after
		/// taking the meat and feeding the dog, found_meat is gone but already_found_meat still
		/// makes the fridge show as empty.
		/// </summary>
		public void CastlePantryExamineFridge(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("kitchen");
			// Testing both flags keeps the fridge empty whether or not the meat has been used.
			if (!actions.Contains(Action.already_found_meat) && !actions.Contains(Action.found_meat))
			{
				AddText("You look inside the old fridge to find a slab of meat. It doesn't look as though it will win any awards for best meat, but it does seem edible.");
				AddAction(Action.found_meat);
				AddAction(Action.already_found_meat);
			}
			else
			{
				AddText("There's nothing inside the fridge.");
			}
			AddChoice("Continue", Buttons.A, this.CastlePantry);
		}

		/// <summary>
		/// The glasses choice is offered only until found_glasses is set, and the scene text drops
		/// the glasses at the same time. The whiskey glass and the exit stay in every state.
		/// </summary>
		public void CastleGamesRoom(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("snooker_table");
			if (!actions.Contains(Action.found_glasses))
			{
				AddText("You are in the games room, which is dominated by a snooker table. There's a small table here with a pair of glasses and an empty glass next to it.");
				AddChoice("Examine glasses", Buttons.Y, this.CastleGamesRoomExamineSnookerTableTakeGlasses);
			}
			else
			{
				AddText("You are in the games room, which is dominated by a snooker table. There's a small table here with an empty glass on it.");
			}
			
			AddChoice("Examine glass", Buttons.X, this.CastleGamesRoomExamineSnookerTableExamineGlass, "beer_glasses_x2_clink_002");
			AddChoice("South to reading room", Buttons.A, this.CastleReadingRoom);
		}

		/// <summary>
		/// Adds found_glasses, which changes the sitting room painting and the dining room portrait
		/// handlers and removes this choice from the games room.
		/// </summary>
		public void CastleGamesRoomExamineSnookerTableTakeGlasses(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("snooker_table");
			AddText("The glasses seem to have unusual lenses. When you wear them you can see that all the colors of the balls on the snooker table seem to stand out, as though it is filtering color in some way. You put the glasses in your bag.");
			AddAction(Action.found_glasses);
			AddChoice("Continue", Buttons.A, this.CastleGamesRoom);
		}

		/// <summary>
		/// Description only; returns to the games room without changing state.
		/// </summary>
		public void CastleGamesRoomExamineSnookerTableExamineGlass(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("snooker_table");
			AddText("Although the glass is empty, there is a faint residue of liquid at the bottom. You raise the glass to your nose... it has the odor of whiskey.");
			AddChoice("Continue", Buttons.A, this.CastleGamesRoom);
		}

		/// <summary>
		/// Sets mapName again because the stairs can be reached from the first floor handlers as
		/// well as the hallway. The branches are tested in order: dog_gone first, then found_meat.
		/// After the dog is fed, found_meat is removed and dog_gone is added, so only the free
		/// stair route remains; before that, going up always fails.
		/// </summary>
		public void CastleStairsGroundFloor(Object sender, EventArgs args)
		{
			this.mapName = "map_castle_floor_0";
			this.savegameLocation = "";
			UpdateBackground("castle_stairwell");
			if (actions.Contains(Action.dog_gone))
			{
				AddText("You are standing in front of the ground floor stairwell. Steps lead up to the next floor.");
				// Only this branch links to the first floor; the dog branches send Y to
				// CastleStairsFirstFloorFail instead.
				AddChoice("Go upstairs to first floor", Buttons.Y, this.CastleStairsFirstFloor, "footsteps-4");
			}
			else if (actions.Contains(Action.found_meat))
			{
				AddText("You are standing in front of the ground floor stairwell. Steps lead up to the next floor. There is a large hungry looking dog here, eyeing you suspiciously...");
				AddChoice("Go upstairs to first floor", Buttons.Y, this.CastleStairsFirstFloorFail, "dog_barking_10");
				// Offered only while the meat is held, so the dog cannot be fed twice.
				AddChoice("Give meat to dog", Buttons.X, this.CastleStairsGroundFloorGiveMeatToDog);
			}
			else
			{
				AddText("You are standing in front of the ground floor stairwell. Steps lead up to the next floor. There is a large hungry looking dog here, eyeing you suspiciously...");
				AddChoice("Go upstairs to first floor", Buttons.Y, this.CastleStairsFirstFloorFail, "dog_barking_10");
			}
			
			AddChoice("Go south to hallway", Buttons.A, this.CastleHallway);
		}
     
		/// <summary>
		/// Despite the name this only bounces the player back to the ground-floor stairwell with no
		/// penalty or change of state.
		/// </summary>
		public void CastleStairsFirstFloorFail(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("castle_stairwell");
			AddText("You move to go up the stairs but the dog begins snarling at you, forcing you to back away...");
			AddChoice("Continue", Buttons.A, this.CastleStairsGroundFloor);
		}

		/// <summary>
		/// Removes the meat item and adds dog_gone together, so the stairwell then takes its first
		/// branch.
		/// </summary>
		public void CastleStairsGroundFloorGiveMeatToDog(Object sender, EventArgs args)
		{
			this.savegameLocation = "";
			UpdateBackground("museum_stairwell");
			AddText("You toss the meat on the floor. The dog immediately picks it up with its sharp teeth and slopes off somewhere to eat it. It seems he was hungry!");
			RemoveAction(Action.found_meat);
			AddAction(Action.dog_gone);
			GameBase.ptr.AudioManager.PlaySound(successSound);
			AddChoice("Continue", Buttons.A, this.CastleStairsGroundFloor);
		}
	}
}
