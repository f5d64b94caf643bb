/*
 * Runs a chain of text-adventure scenes covering the end of the museum visit, the start of act two
 * and a bed and breakfast, where each public method is one scene with an (object, EventArgs)
 * handler signature. Each scene sets savegameLocation, picks a background with UpdateBackground,
 * shows text with AddText and offers gamepad choices through AddChoice, whose handler argument is
 * the next scene to run, so control moves only when the player picks a choice. Progress lives in
 * the shared actions collection: scenes record flags with AddAction and test them with
 * actions.Contains to change text, hide or add choices, or reroute exits. IntroAct2 clears those
 * flags and seeds one, so it has to run before the bed and breakfast scenes that read them.
 */
using System;
using Microsoft.Xna.Framework.Input;
using _Core;

namespace _Game
{
	// A custom game screen
	internal partial class Hs2GameScreen : GameScreen
	{
		/// <summary>
		/// Sets off the extinguisher with no check made first, so each run of this scene calls
		/// AddAction with museum_set_off_fire_extinguisher again before returning to the stairwell.
		/// </summary>
		public void MuseumStairwellFourthFloorExamineFireExtinguisherActivate(object sender, EventArgs args)
      {
         // savegameLocation is cleared here as in most scenes; of the scenes in this file, only
         // IntroAct2 and BBStartRoom give it a value, savegameLocationAct2Start.
         savegameLocation = string.Empty;
			UpdateBackground("museum_stairwell");
			AddText("You deftly remove the fire extinguisher from the wall and leave the nozzle set to maximum. You place it on the floor and activate it before quickly stepping back. The extinguisher spins around on the floor showering everywhere with foam. You are hiding behind one of the pillars as museum staff run into the room to try and stop the chaos.");
			AddAction(Action.museum_set_off_fire_extinguisher);
			// Continue passes the MuseumStairwellFourthFloor method as the handler, the same way
			// every choice names the scene that runs next.
			AddChoice("Continue", Buttons.A, MuseumStairwellFourthFloor);
		}

		/// <summary>
		/// Library hub: the three examine scenes each lead back here through Continue, and X
		/// returns to the stairwell.
		/// </summary>
		public void MuseumManuscriptsLibrary(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			AddText("You are in a library filled with many ancient books, manuscripts, papyrus scrolls and cuneiform tablets.");
			AddChoice("Examine tablets", Buttons.Y, MuseumManuscriptsLibraryExamineCunieformTablets);
			AddChoice("Examine medieval manuscripts", Buttons.A, MuseumManuscriptsLibraryExamineMedievalManuscript);
			AddChoice("Examine papyrus scrolls", Buttons.B, MuseumManuscriptsLibraryExaminePapyrusScrolls);
			AddChoice("Go west to fourth floor stairwell", Buttons.X, MuseumStairwellFourthFloor);
		}

		/// <summary>
		/// Text-only scene; it records no flag and returns to the library.
		/// </summary>
		public void MuseumManuscriptsLibraryExamineCunieformTablets(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			AddText("Cuneiform script is one of the earliest known systems of writing, distinguished by its wedge-shaped marks on clay tablets, made by means of a blunt reed for a stylus. You can see nothing in the tablets to help you in your investigation.");
			AddChoice("Continue", Buttons.A, MuseumManuscriptsLibrary);
		}

		public void MuseumManuscriptsLibraryExaminePapyrusScrolls(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			AddText("There are no images on the scrolls and you cannot understand the heiroglyphs, so they are of little use to you.");
			AddChoice("Continue", Buttons.A, MuseumManuscriptsLibrary);
		}

		/// <summary>
		/// The only library scene that changes state. The first visit records
		/// found_manuscript_armour_clue and plays successSound; every later visit takes the first
		/// branch and shows the shorter text, so the clue and the sound come once per set of
		/// actions.
		/// </summary>
		public void MuseumManuscriptsLibraryExamineMedievalManuscript(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			if (actions.Contains(Action.found_manuscript_armour_clue))
			{
				AddText("You examine the ancient manuscript but notice nothing new inside.");
			}
			else
			{
				AddText("You examine the medieval manuscript. There is an interesting section on knights traveling to the crusades. One of the knights has a shield insignia that looks exactly like the coat of arms above the fireplace in Highmoor house. Maybe you should look at the medieval room again?");
				AddAction(Action.found_manuscript_armour_clue);
				GameBase.ptr.AudioManager.PlaySound(successSound);
			}
			AddChoice("Continue", Buttons.A, MuseumManuscriptsLibrary);
		}

		/// <summary>
		/// The guard's key decides what is offered. While found_museum_security_key is absent the
		/// Examine guard choice appears; once the key is taken it is left out, so the guard, and
		/// with him the Take gun option, can no longer be reached from here.
		/// </summary>
		public void MuseumModernLibrary(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			if (actions.Contains(Action.found_museum_security_key))
			{
				AddText("You are in the museum library covering modern books. There is a museum guard soundly asleep in a chair here, dribbling into his lap.");
			}
			else
			{
				AddText("You are in the museum library covering modern books. There is a museum guard soundly asleep in a chair here, it seems that the books in this room aren't urgently worth protecting.");
				AddChoice("Examine guard", Buttons.X, MuseumModernLibraryExamineGuard);
			}
			AddChoice("Go east to fourth floor stairwell", Buttons.B, MuseumStairwellFourthFloor);
		}

		/// <summary>
		/// Continue and Take gun are offered on every visit, Take key only while
		/// found_museum_security_key is missing. After TakeKey returns here, the scene is rebuilt
		/// with just the A and B choices.
		/// </summary>
		public void MuseumModernLibraryExamineGuard(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			AddText("The guard sleeps soundly in his chair. This room is the emptiest you've seen in the museum so it looks as though he won't be bothered by anyone any time soon.");
			AddChoice("Continue", Buttons.A, MuseumModernLibrary);
			AddChoice("Take gun", Buttons.B, MuseumModernLibraryExamineGuardTakeGun);
			if (actions.Contains(Action.found_museum_security_key) == false)
         {
            AddChoice("Take key", Buttons.X, MuseumModernLibraryExamineGuardTakeKey);
         }
		}

		/// <summary>
		/// Records the key before showing the text and playing the sound; Continue goes back to
		/// MuseumModernLibraryExamineGuard, which now reads the flag and drops Take key, so the key
		/// can only be taken once.
		/// </summary>
		public void MuseumModernLibraryExamineGuardTakeKey(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			AddAction(Action.found_museum_security_key);
			GameBase.ptr.AudioManager.PlaySound(successSound);
			AddText("With great care you manage to remove the set of keys from around the belt of the snoring guard. These could prove useful...");
			AddChoice("Continue", Buttons.A, MuseumModernLibraryExamineGuard);
		}

		/// <summary>
		/// Text-only scene that returns to the guard scene and changes no flags.
		/// </summary>
		public void MuseumModernLibraryExamineGuardTakeGun(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("library");
			AddText("You look over the guard to see if there is a gun worth taking, but of course this being the United Kingdom the guard doesn't carry a gun. In fact not even the police carry guns in this country.");
			AddChoice("Continue", Buttons.A, MuseumModernLibraryExamineGuard);
		}

		/// <summary>
		/// Starts act two. actions.Clear() has to come before AddAction: in the other order the
		/// clear would also remove found_museum_abbey_location. After this point every flag from
		/// the museum scenes, such as found_museum_security_key, tests false.
		/// </summary>
		public void IntroAct2(object sender, EventArgs args)
		{
			actions.Clear();
         // mapName is emptied here and again on every entry to BBStartRoom.
         mapName = string.Empty;
			AddAction(Action.found_museum_abbey_location);
         // Unlike most scenes, this one sets savegameLocation to savegameLocationAct2Start instead
         // of clearing it.
         savegameLocation = savegameLocationAct2Start;
			UpdateBackground("aeroplane");
			AddText("Within a day of leaving the British museum you arrive at an airport in Southern France. As nightfall approaches you make your way to a small village near an Abbey that was once a thriving hub for pilgrims on their way to the holy land, but now lies in ruins. You find a local bed and breakfast in which to stay the night.");
			AddChoice("Continue", Buttons.A, BBStartRoom);
		}

		/// <summary>
		/// Starting room of the bed and breakfast, reached from IntroAct2 and from its own
		/// sub-scenes and the hall. Because it sets mapName and savegameLocation on every entry,
		/// coming back here from the window, drawer or wardrobe scenes restores
		/// savegameLocationAct2Start after those scenes cleared it.
		/// </summary>
		public void BBStartRoom(object sender, EventArgs args)
		{
         // AddInventoryButton is called in this scene alone among those in this file, and on every
         // entry rather than only the first.
         AddInventoryButton();
			mapName = string.Empty;
         savegameLocation = savegameLocationAct2Start;
			UpdateBackground("bb_room");
			AddText("You are in a small bedroom which is notable only for how simply furnished and unremarkable it is. There's a single small window overlooking the car park.");
			AddChoice("Examine window", Buttons.Y, BBStartRoomExamineWindow);
			AddChoice("Exit room to hall", Buttons.A, BBHallEast);
			AddChoice("Examine drawer", Buttons.B, BBStartRoomExamineDrawer);
			AddChoice("Examine wardrobe", Buttons.X, BBStartRoomExamineWardrobe);
		}

		/// <summary>
		/// Of the three window choices, opening and smashing are text-only, and both return
		/// straight to BBStartRoom rather than to this window scene.
		/// </summary>
		public void BBStartRoomExamineWindow(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("The window looks as though it hasn't been cleaned in some time, and hasn't been painted in even longer. In fact the latch has been painted over many times, sticking it in place. Peering down you can see the car park below.");
			AddChoice("Open window", Buttons.Y, BBStartRoomExamineWindowOpen);
			AddChoice("Continue", Buttons.A, BBStartRoom);
			AddChoice("Smash window", Buttons.B, BBStartRoomExamineWindowSmash);
		}

		public void BBStartRoomExamineWindowOpen(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You try to undo the latch without success; it's stuck firmly in place.");
			AddChoice("Continue", Buttons.A, BBStartRoom);
		}

		public void BBStartRoomExamineWindowSmash(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You have no means and no reason to smash the window. The window is too small for a person to fit through anyway.");
			AddChoice("Continue", Buttons.A, BBStartRoom);
		}

		public void BBStartRoomExamineWardrobe(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("The wardrobe looks as though it has seen much better days. The few possessions you have brought with you are stored inside.");
			AddChoice("Examine clothes", Buttons.Y, BBStartRoomExamineWardrobeClothes);
			AddChoice("Continue", Buttons.A, BBStartRoom);
		}

		/// <summary>
		/// Continue goes back to the wardrobe scene, not to the room, so the player steps back one
		/// level at a time.
		/// </summary>
		public void BBStartRoomExamineWardrobeClothes(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You examine the clothes you brought with you. Let's just say you packed for comfort, not style. You won't be allowed into any exclusive clubs with the clothes you brought with you any time soon.");
			AddChoice("Continue", Buttons.A, BBStartRoomExamineWardrobe);
		}

		/// <summary>
		/// The batteries can be found once: the first visit records found_batteries and later
		/// visits show the empty drawer. No sound is played here, unlike the other item finds in
		/// this file.
		/// </summary>
		public void BBStartRoomExamineDrawer(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			if (actions.Contains(Action.found_batteries))
			{
				AddText("You open the drawer to reveal... nothing");
			}
			else
			{
				AddText("You open the drawer to find a couple of batteries, obviously left by the previous occupant of this drab little room. Finders Keepers.");
				AddAction(Action.found_batteries);
			}
			AddChoice("Continue", Buttons.A, BBStartRoom);
		}

		/// <summary>
		/// East end of the upper hall. The fourth AddChoice argument on Enter room is a sound name,
		/// the same kind of value other scenes pass as successSound, which is also handed to
		/// PlaySound.
		/// </summary>
		public void BBHallEast(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("hallway");
			AddText("You are in the hallway standing outside the room you have rented for the night.");
			AddChoice("Enter room", Buttons.Y, BBStartRoom, "door_open_2");
			AddChoice("Go west along hall", Buttons.X, BBHallMiddle);
		}

		/// <summary>
		/// The bedroom door depends on bb_stranger_room_open. Without the flag, the choice leads to
		/// BBStrangerRoomLocked with a knocking sound; with it, the choice leads to BBStrangerRoom
		/// with a door sound. BBStrangerRoom sets the flag on entry, so once the player has got in
		/// through the maid room window, the door opens from the hall.
		/// </summary>
		public void BBHallMiddle(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("hallway");
			AddText("You are standing in the hallway in front of the door to a guest bedroom. There are stairs leading downstairs.");
			if (actions.Contains(Action.bb_stranger_room_open))
			{
            AddChoice("Enter bedroom", Buttons.Y, BBStrangerRoom, "door_open_2");
			}
			else
			{
				AddChoice("Enter bedroom", Buttons.Y, BBStrangerRoomLocked, "knocking_on_door_2");
			}

			AddChoice("Go down stairs", Buttons.A, BBStairs, "footsteps-4");
			AddChoice("Go east along hall", Buttons.B, BBHallEast);
			AddChoice("Go west along hall", Buttons.X, BBHallWest);
		}

		/// <summary>
		/// Text-only refusal that records nothing, so retrying from the hall fails again until
		/// bb_stranger_room_open has been recorded.
		/// </summary>
		public void BBStrangerRoomLocked(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("hallway");
			AddText("You try the handle but it's locked. You can't get in.");
			AddChoice("Continue", Buttons.A, BBHallMiddle);
		}

		/// <summary>
		/// Records bb_stranger_room_open on every entry, not just the first, so once this room has
		/// been visited the hall door in BBHallMiddle opens for the rest of the act.
		/// </summary>
		public void BBStrangerRoom(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
         AddText("You are in a guest room almost identical to your own. At first glance you see nothing unusual around you, though you can see that the room is a little untidy and looks as though it was left in a hurry.");
			AddAction(Action.bb_stranger_room_open);
			AddChoice("Examine bed", Buttons.Y, BBStrangerRoomExamineBed);
			AddChoice("Exit room", Buttons.A, BBHallMiddle);
			AddChoice("Examine wardrobe", Buttons.B, BBStrangerRoomExamineWardrobe);
			AddChoice("Examine drawer", Buttons.X, BBStrangerRoomExamineDrawer);
		}

		public void BBStrangerRoomExamineBed(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You inspect the bedclothes and under the bed in the hope that something of interest was left behind, but all you find is fluff and dust.");
			AddChoice("Continue", Buttons.A, BBStrangerRoom);
		}

		/// <summary>
		/// Text-only scene: no flag is recorded, so finding the key here changes no other scene.
		/// </summary>
		public void BBStrangerRoomExamineDrawer(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You open the drawer in the bedside table and inside you find a key, which you recognize as the key to the tower in the ruined Abbey. This is proof that the mystery guest was the person who attacked you!");
			AddChoice("Continue", Buttons.A, BBStrangerRoom);
		}

		/// <summary>
		/// Examine suit is offered only until found_rail_ticket is set, which makes the rail ticket
		/// a one-time find; after that the text refers back to the earlier search.
		/// </summary>
		public void BBStrangerRoomExamineWardrobe(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			if (actions.Contains(Action.found_rail_ticket) == false)
			{
				AddText("You look inside the wardrobe and are surprised to find an expensive looking suit jacket. It seems that somebody definitely left this room in a hurry.");
				AddChoice("Examine suit", Buttons.Y, BBStrangerRoomExamineWardrobeExamineSuit);
			}
			else
			{
				AddText("You look inside the wardrobe to see an expensive suit jacket, the one you searched earlier.");
			}
			AddChoice("Continue", Buttons.A, BBStrangerRoom);
		}

		/// <summary>
		/// Reached only from the wardrobe branch that checks found_rail_ticket, so this scene does
		/// not test the flag itself. It records found_rail_ticket, one of the two flags BBLobby
		/// needs before it lets the player leave for act three.
		/// </summary>
		public void BBStrangerRoomExamineWardrobeExamineSuit(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You check all the pockets of the suit and you are about to give up when you discover a small piece of paper in the inside pocket of the jacket. Upon closer inspection you find that it's a railway ticket. The starting location is a town in Germany. It looks like you will have to travel there; this is the only lead you have!");
			AddAction(Action.found_rail_ticket);
			GameBase.ptr.AudioManager.PlaySound(successSound);
			AddChoice("Continue", Buttons.A, BBStrangerRoom);
		}

		/// <summary>
		/// The door depends on bb_maid_room_open: with the flag, the choice enters BBMaidRoom with
		/// a door sound; without it, the choice goes to BBMaidRoomLocked with no sound.
		/// </summary>
		public void BBHallWest(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("hallway");
			if (actions.Contains(Action.bb_maid_room_open))
			{
				AddText("You are in a hallway in front of one of the guest rooms. The door is open, you can see that there's a maid inside the room cleaning it.");
				AddChoice("Enter bedroom", Buttons.Y, BBMaidRoom, "door_open_2");
			}
			else
			{
				AddText("You are in a hallway in front of one of the guest rooms. The stairs are to the east.");
				AddChoice("Enter bedroom", Buttons.Y, BBMaidRoomLocked);
			}
			AddChoice("Go east along hall", Buttons.B, BBHallMiddle);
		}

		/// <summary>
		/// Both stair choices carry the footsteps-4 sound, as does the matching choice in
		/// BBHallMiddle and BBLobby.
		/// </summary>
		public void BBStairs(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("stairs");
			AddText("You're on a staircase. The stairs lead up to the guest rooms, and down to the lobby of the bed and breakfast.");
			AddChoice("Go upstairs to bedrooms", Buttons.Y, BBHallMiddle, "footsteps-4");
			AddChoice("Go downstairs to lobby", Buttons.A, BBLobby, "footsteps-4");
		}

		/// <summary>
		/// Besides the hall door, this room's window gives a second way into BBStrangerRoom.
		/// </summary>
		public void BBMaidRoom(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You are in a guest room, identical to your own. The maid seems to be cleaning the bathroom and hasn't heard you enter.");
			AddChoice("Examine window", Buttons.Y, BBMaidRoomExamineWindow);
			AddChoice("Exit room", Buttons.A, BBHallWest);
			AddChoice("Examine room", Buttons.B, BBMaidRoomExamineRoom);
		}

		public void BBMaidRoomExamineRoom(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You search around in the hope of finding some clue as to the identity of the mysterious stranger but you find nothing. It looks obvious that this particular room has not been occupied recently.");
			AddChoice("Continue", Buttons.A, BBMaidRoom);
		}

		public void BBMaidRoomExamineWindow(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("The window in the room is the same as the window in your own room... except that it looks like you can open it.");
			AddChoice("Climb out of window", Buttons.Y, BBMaidRoomExamineWindowClimbOut);
			AddChoice("Continue", Buttons.A, BBMaidRoom);
		}

		/// <summary>
		/// Climbing out leads to BBStrangerRoom, whose entry sets bb_stranger_room_open, so this
		/// path gets past the locked hall door and unlocks it for later.
		/// </summary>
		public void BBMaidRoomExamineWindowClimbOut(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("bb_room");
			AddText("You open the window and look outside. You carefully step outside of the window and manage to cling to the outside wall of the building. Before long you have opened the window of the next room from the outside and are climbing in...");
			AddChoice("Continue", Buttons.A, BBStrangerRoom);
		}

		/// <summary>
		/// Text-only refusal that returns to the west end of the hall and records nothing.
		/// </summary>
		public void BBMaidRoomLocked(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("hallway");
			AddText("You try the door handle but it's locked. Only someone working at the guest house, or the current occupant, would be able to get into this room.");
			AddChoice("Continue", Buttons.A, BBHallWest);
		}

		/// <summary>
		/// The exit choice has three outcomes. Without bashed_on_head it goes to Road1. With it,
		/// the player needs both found_rail_ticket and found_photo to reach IntroAct3, which plays
		/// successSound; if either is missing the choice goes to BBLobbyNeedClues.
		/// </summary>
		public void BBLobby(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lobby");
			AddText("You are in the lobby of the guest house. Stairs lead up to the bedrooms, to the east is a lounge bar and to the west is the reception desk.");
			AddChoice("Go upstairs", Buttons.Y, BBStairs, "footsteps-4");
			if (actions.Contains(Action.bashed_on_head))
			{
				// Example: if the photo has been obtained but the suit jacket has not been
				// searched, the condition is false and Exit leads to BBLobbyNeedClues.
				if (actions.Contains(Action.found_rail_ticket) && actions.Contains(Action.found_photo))
				{
					AddChoice("Exit guest house and continue your adventure", Buttons.A, IntroAct3, successSound);
				}
				else
				{
					AddChoice("Exit guest house", Buttons.A, BBLobbyNeedClues);
				}
			}
			else
			{
				AddChoice("Exit guest house", Buttons.A, Road1);
			}

			AddChoice("Go east to lounge bar", Buttons.B, BBLoungeBar);
			AddChoice("Go west to reception", Buttons.X, BBreception);
		}

		/// <summary>
		/// Returns straight to the lobby, which runs the same check again, so the player stays
		/// inside until both clues are recorded.
		/// </summary>
		public void BBLobbyNeedClues(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lobby");
			AddText("You cannot leave the guest house just yet. It is vital that you find some clues about the mysterious stranger who was staying here. He is the only lead you have!");
			AddChoice("Continue", Buttons.A, BBLobby);
		}

		public void BBreception(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lobby");
			AddText("You are at the reception desk of the small guest house. There's a bored-looking teenage girl here sat behind the desk reading a magazine.");
			AddChoice("Speak to girl", Buttons.A, BBreceptionSpeakToGirl);
			AddChoice("Go east to lobby", Buttons.B, BBLobby);
		}

		/// <summary>
		/// Text-only scene that returns to reception and records nothing.
		/// </summary>
		public void BBreceptionSpeakToGirl(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lobby");
			AddText("Unfortunately the girl doesn't speak any English and you don't speak any French. Not a good start to a conversation...");
			AddChoice("Continue", Buttons.A, BBreception);
		}

		/// <summary>
		/// bashed_on_head switches the whole scene: before it, the lounge offers the celebrating
		/// couple and the man at the bar; after it, the subdued couple and the bartender. The
		/// kitchen and lobby exits appear in both states.
		/// </summary>
		public void BBLoungeBar(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			if (actions.Contains(Action.bashed_on_head))
			{
				AddText("You are in a small lounge area. The young couple you saw previously are here again, though this time they are more subdued.");
				AddChoice("Speak to young couple", Buttons.A, BBLoungeBarSpeakCoupleAfterBashOnHead);
				AddChoice("Speak to bartender", Buttons.B, BBLoungeBarSpeakToBartender);
			}
			else
			{
				AddText("You are in a small lounge area. There's a short bar at one end of the room and several tables and chairs dotted around. A young couple seem to be celebrating something, the young man is laughing and taking photographs of his friend. There's a solitary man at the bar nursing a glass of wine.");
				AddChoice("Speak to young couple", Buttons.A, BBLoungeBarSpeakCouple);
				AddChoice("Speak to man at bar", Buttons.B, BBLoungeBarSpeakToMan);
			}
			AddChoice("Go north to kitchen", Buttons.Y, BBKitchen);
			AddChoice("Go west to lobby", Buttons.X, BBLobby);
		}

		/// <summary>
		/// Text-only scene that records nothing; the rail ticket itself is found only through the
		/// stranger's wardrobe.
		/// </summary>
		public void BBLoungeBarSpeakToBartender(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("You ask the bartender about the man who was at the bar yesterday. He says that he checked out so hurriedly he left some clothes behind, with no forwarding address to send them to.");
			AddChoice("Continue", Buttons.A, BBLoungeBar);
		}

		public void BBLoungeBarSpeakToMan(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("You move to speak to the man but without even looking at you he asks to be left alone. He sits staring at his unfinished glass of wine, not showing his face to anyone. There's something about the man you find... unsettling...");
			AddChoice("Continue", Buttons.A, BBLoungeBar);
		}

		public void BBLoungeBarSpeakCouple(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("The young couple tell you they have just got engaged on the spur of the moment. You wish them all the best for the future, but they barely listen as they are only interested in each other.");
			AddChoice("Continue", Buttons.A, BBLoungeBar);
		}

		/// <summary>
		/// Asking about the stranger is offered only in this version of the couple scene, which the
		/// lounge uses after bashed_on_head.
		/// </summary>
		public void BBLoungeBarSpeakCoupleAfterBashOnHead(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("The young couple are both eating a simple meal. They notice you come in but don't seem very talkative, not even with each other.");
			AddChoice("Continue", Buttons.A, BBLoungeBar);
			AddChoice("Ask about mysterious stranger", Buttons.B, BBLoungeBarSpeakCoupleAskAboutStranger);
		}

		/// <summary>
		/// Question menu. Each answer's Continue comes back here rather than to the lounge, so
		/// several questions can be asked in a row.
		/// </summary>
		public void BBLoungeBarSpeakCoupleAskAboutStranger(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("You start asking questions about the other house guest who was in the lounge bar yesterday...");
			AddChoice("Ask about stranger's appearance", Buttons.Y, BBLoungeBarSpeakCoupleAskAboutStrangerAppearance);
			AddChoice("Continue", Buttons.A, BBLoungeBar);
			AddChoice("Ask about stranger's behaviour", Buttons.B, BBLoungeBarSpeakCoupleAskAboutStrangerBehaviour);
			AddChoice("Ask about stranger's movements", Buttons.X, BBLoungeBarSpeakCoupleAskAboutStrangerMovements);
		}

		/// <summary>
		/// The photo can be found once: the first visit records found_photo and plays successSound,
		/// and later visits show the refusal text. found_photo is the second flag BBLobby checks
		/// before it offers IntroAct3.
		/// </summary>
		public void BBLoungeBarSpeakCoupleAskAboutStrangerAppearance(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			if (actions.Contains(Action.found_photo))
			{
				AddText("The young couple say they can't help you anymore, they've told you all they know.");
			}
			else
			{
				AddText("You ask about the stranger's appearance when the young man suddenly gets an idea and starts looking at the pictures he took on his phone the previous day. Sure enough, amongst all the lovely pictures of his adoring new fiancee, there is a clear image of the man that was at the bar. He agrees to email you the picture!");
				AddAction(Action.found_photo);
				GameBase.ptr.AudioManager.PlaySound(successSound);
			}
			AddChoice("Continue", Buttons.A, BBLoungeBarSpeakCoupleAskAboutStranger);
		}

		public void BBLoungeBarSpeakCoupleAskAboutStrangerBehaviour(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("The young couple say they don't remember much about the stranger's behaviour, other than the fact that he kept himself to himself. He was in the bar for a while nursing a drink before you turned up before leaving shortly afterwards.");
			AddChoice("Continue", Buttons.A, BBLoungeBarSpeakCoupleAskAboutStranger);
		}

		public void BBLoungeBarSpeakCoupleAskAboutStrangerMovements(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("lounge");
			AddText("The couple say they only saw the stranger at the bar. They don't remember seeing him anywhere else in the hotel, though they did get the impression he was staying in the middle guest room.");
			AddChoice("Continue", Buttons.A, BBLoungeBarSpeakCoupleAskAboutStranger);
		}

		/// <summary>
		/// Kitchen hub. Both of its sub-scenes are text-only and return here.
		/// </summary>
		public void BBKitchen(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("kitchen");
			AddText("You are in the kitchen. The place is very simple in keeping with the simple food it produces.");
			AddChoice("Go south to lounge bar", Buttons.A, BBLoungeBar);
			AddChoice("Stick head in oven", Buttons.B, BBKitchenStickHeadInOven);
			AddChoice("Examine cupboards", Buttons.X, BBKitchenExamineCupboards);
		}

		public void BBKitchenExamineCupboards(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("kitchen");
			AddText("There are several cloves of garlic stored in the cupboard. You recoil in horror...");
			AddChoice("Continue", Buttons.A, BBKitchen);
		}

		public void BBKitchenStickHeadInOven(object sender, EventArgs args) 
		{
         savegameLocation = string.Empty;
			UpdateBackground("kitchen");
			AddText("I am going to pretend you didn't choose to do that. Besides, bringing up the options and quitting the game is a far easier way to end things.");
			AddChoice("Continue", Buttons.A, BBKitchen);
		}

		/// <summary>
		/// Road junction outside the guest house, reached from BBLobby only while bashed_on_head is
		/// unset. Enter hostel returns to the lobby, and the three road choices lead on to Road4,
		/// Road3 and Road2.
		/// </summary>
		public void Road1(object sender, EventArgs args)
		{
         savegameLocation = string.Empty;
			UpdateBackground("road");
			AddText("You are on a country lane outside a small bed and breakfast guest house. The road gently ambles away to the south, east and west.");
			AddChoice("Enter hostel", Buttons.Y, BBLobby);
			AddChoice("Go south along road", Buttons.A, Road4);
			AddChoice("Go east along road", Buttons.B, Road3);
			AddChoice("Go west along road", Buttons.X, Road2);
		}
	}
}
