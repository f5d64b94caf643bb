/*
 * Builds the hotel, town-street, antique-shop and bar scenes of a text adventure as event handlers
 * on the partial Hs2GameScreen. Every handler follows the same steps: it clears savegameLocation,
 * sets a background with UpdateBackground, shows narration with AddText, and registers choices
 * with AddChoice. Each choice pairs a label and a gamepad button with the next handler, so the
 * player moves from scene to scene through these methods. Progress is kept as flags in the shared
 * actions collection, which handlers test with Contains, set with AddAction and clear with
 * RemoveAction. Those flags decide which version of a scene appears and where a choice leads, and
 * they chain the quests together: cheese, sock, maid's key, janitor, music boxes.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using _Core;


namespace _Game
{
	partial class Hs2GameScreen : GameScreen
	{
		// -------------------- HotelHall3
		public void HotelHall3( Object sender, EventArgs args )
		{
            // Every handler in this file begins by clearing savegameLocation, so none of these
            // scenes leaves a value in it once it has run.
            savegameLocation = String.Empty;
			
            UpdateBackground( "hallway" );
						

            // Holding the maid's key takes priority over the cheese puzzle. Once HotelRoom3 takes
            // the key away again, this test is false and the else text returns. For example, after
            // the hand-over the flags are helped_maid without found_lost_maid_key or found_cheese,
            // so the mouse-hole text shows with no Drop cheese choice.
            if (actions.Contains(Action.found_lost_maid_key))
            {
                AddText("You're in a hallway. There's a hole in the skirting board that has been blocked with a sock.");
            }
            else
            {
                AddText("You're in a hallway in front of a hotel room. There's a small mouse hole in the skirting board. If only there was some way to tempt it out...");

                // Drop cheese is offered only while found_cheese is held.
                // HotelHall3DropCheeseSuccess removes that flag, and already_found_cheese blocks
                // the fridge from handing out cheese again, so the mouse puzzle can be solved only
                // once.
                if (actions.Contains(Action.found_cheese))
                {
                    // Only add this choice if the player has also previously obtained a sock
                    if (actions.Contains(Action.found_sock))
                    {
                        // The cheese alone cannot solve the puzzle; found_sock decides whether the
                        // same button leads to the success or the failure handler.
                        AddChoice("Drop cheese", Buttons.B, HotelHall3DropCheeseSuccess);
                    }
                    else
                    {
                        // The fail path keeps found_cheese, so the player can come back after
                        // getting a sock and try again with the same cheese.
                        AddChoice("Drop cheese", Buttons.B, HotelHall3DropCheeseFail);
                    }
                }
            }

    		AddChoice( "Enter hotel room", Buttons.Y, HotelRoom3, "door_open_2" );			
            AddChoice( "Go west along hall", Buttons.X, HotelHall2 );
		}

        /// <summary>
        /// Takes the cheese and the sock in exchange for the maid's key. Callers reach it only
        /// through HotelHall3 when both flags are held.
        /// </summary>
        public void HotelHall3DropCheeseSuccess(Object sender, EventArgs args)
        {
            savegameLocation = String.Empty;            
            UpdateBackground("hallway");

            AddText("You place the cheese on the floor and a small mouse emerges to investigate, a key caught around its neck by a piece of string. As the mouse grabs the cheese you quickly block the mouse hole with one of your socks. As the mouse panics you grab the key from around its neck. It runs off down the hall...");
            // The key flag is added before the two items are removed. Nothing is read between
            // these calls, so their order does not change the final flags: found_lost_maid_key
            // set, found_cheese and found_sock cleared.
            AddAction(Action.found_lost_maid_key);
            RemoveAction(Action.found_cheese);
            RemoveAction(Action.found_sock);

            // Success handlers in this file play successSound whenever the player gains a key item
            // or finishes a step; the failure handler below plays nothing.
            GameBase.ptr.AudioManager.PlaySound(successSound);

            // Returning to HotelHall3 now takes its found_lost_maid_key branch, which describes
            // the blocked hole and offers no cheese choice.
            AddChoice("Continue", Buttons.A, HotelHall3);
        }

        /// <summary>
        /// Gives the narration only and changes no flags. Continue returns to the hallway, where
        /// Drop cheese is still offered because found_cheese stays set.
        /// </summary>
        public void HotelHall3DropCheeseFail(Object sender, EventArgs args)
        {
            savegameLocation = String.Empty;
            UpdateBackground("hallway");

            AddText("Just like in the cartoons a mouse appears from the hole, sniffing appreciatively. Quick as a flash it grabs the cheese and races back into its little hole!");

            AddChoice("Continue", Buttons.A, HotelHall3);
        }


        // -------------------- HotelRoom3
		public void HotelRoom3( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "bedroom" );

            // Once helped_maid is set it decides the room's text, ahead of any key state. The room
            // therefore has three states: key in hand (hand-over), no key (the maid's request),
            // and maid already helped (empty room).
            if (!actions.Contains(Action.helped_maid))
            {
                if (actions.Contains(Action.found_lost_maid_key))
                {
                    AddText("You hand the lost key over to the maid, who thanks you profusely. True to her word, she tells you that the janitor might be able to help you. It's his day off, and he only answers the door to a special kind of knock.");
                    // Swapping found_lost_maid_key for helped_maid sends HotelHall3 back to its
                    // mouse-hole text. It also makes HotelReception route the janitor door to
                    // HotelJanitorRoomSuccess instead of HotelJanitorRoomFail.
                    RemoveAction(Action.found_lost_maid_key);
                    AddAction(Action.helped_maid);

                    GameBase.ptr.AudioManager.PlaySound(successSound);

                    // Re-entering HotelRoom3 after the flag change lands in the helped_maid
                    // branch, so the hand-over text is shown only once.
                    AddChoice("Continue", Buttons.A, HotelRoom3);
                }
                else
                {
                    AddText("You are in a hotel room. There's a maid here who is quite upset. She's saying that a mouse somehow managed to get caught up with one of her room keys and made off with it. If you help her retrieve the key she will help you out. Apparently there's a mouse hole in the hallway where the mouse lives.");
                    AddChoice("Exit room", Buttons.A, HotelHall3);
                }
            }
            else
            {
                AddText("You're in a empty hotel room that has been recently cleaned.");
            			
                AddChoice("Exit room", Buttons.A, HotelHall3);
            }
		}
		
		
		// -------------------- HotelStairs
		public void HotelStairs( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "stairs" );

			AddText( "You are on the hotel stairway. Go up to guest rooms, down to lobby." );
			
			// Up leads to HotelHall2, the same hallway that HotelHall3 reaches by going west.
			AddChoice( "Go up stairs", Buttons.Y, HotelHall2, "footsteps-4" );
			AddChoice( "Go down stairs to lobby", Buttons.A, HotelLobby, "footsteps-4" );
		}
		


		// -------------------- HotelLobby
		public void HotelLobby( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;

            UpdateBackground("lobby");
			
			AddText( "You are in the lobby of the hotel. A number of guests are milling around, the bellboy is waiting patiently to help someone out. There's a restaurant to the west but it looks as though it's being refurbished." );
			
			AddChoice( "Go upstairs", Buttons.Y, HotelStairs, "footsteps-4" );
			AddChoice( "Go south to entrance", Buttons.A, HotelEntrance );
			AddChoice( "Go east to reception", Buttons.B, HotelReception );
            
            // The restaurant door uses one button whose target depends on found_restaurant_key,
            // which no handler in this file sets. Without the key the player gets
            // HotelRestaurantFailed, which sends them straight back here.
            if (actions.Contains(Action.found_restaurant_key))
            {
                AddChoice("Go west to restaurant", Buttons.X, HotelRestaurant);
            }
            else
            {
                AddChoice("Go west to restaurant", Buttons.X, HotelRestaurantFailed);
            }
		}

		
		// -------------------- HotelEntrance
		public void HotelEntrance( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You are in the entrance to the hotel. A doorman stands nearby wearing a slightly pompous uniform. You wonder if he might be able to help you." );
			
			AddChoice( "Go north to lobby", Buttons.Y, HotelLobby );
			AddChoice( "Exit to street", Buttons.A, Street1 );
			// The store room is reached only from the entrance, and its exit choice leads back
			// here.
			AddChoice( "Enter store room", Buttons.B, HotelStoreRoom );
			// The doorman scene changes no flags and always returns to the entrance.
			AddChoice( "Speak to doorman", Buttons.X, HotelEntranceSpeakToDoorman );
		}
		
		public void HotelEntranceSpeakToDoorman( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
						
			AddText( "You show the doorman the picture on your phone of the mysterious stranger. The doorman says he cannot help you, but you get the impression he is holding something back." );
			
			AddChoice( "Continue", Buttons.A, HotelEntrance );
		}

		
		// -------------------- HotelReception
		public void HotelReception( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You're in the hotel reception area. There's a uniformed man at the desk writing in a book." );
			AddChoice( "Speak to hotel receptionist", Buttons.A, HotelReceptionSpeakToReceptionist );

            // The janitor door has three targets. Without helped_maid it goes to the knock-fails
            // scene. With helped_maid but no mission yet it goes to the five-knock intro. Once
            // received_mission_from_janitor is set it goes straight into the room.
            if (actions.Contains(Action.helped_maid))
            {
                if (actions.Contains(Action.received_mission_from_janitor)) // already spoken to janitor
                {
                    AddChoice("Go east to janitor office", Buttons.B, HotelJanitorRoom);
                }
                else
                {                
                    AddChoice("Go east to janitor office", Buttons.B, HotelJanitorRoomSuccess);
                }
            }
            else
            {
                AddChoice("Go east to janitor office", Buttons.B, HotelJanitorRoomFail);
            }
            			
			AddChoice( "Go west to lobby", Buttons.X, HotelLobby );
		}
		
		/// <summary>
		/// Talking to the receptionist sets no flags and can be repeated; Continue returns to
		/// reception.
		/// </summary>
		public void HotelReceptionSpeakToReceptionist( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You ask the receptionist if he has seen the man in the photo. After the quickest of glances the receptionist responds with a brusque \"Non, monsieur\". You get the impression he doesn't want anything to do with you anymore." );
			
			AddChoice( "Continue", Buttons.A, HotelReception );
		}



		// -------------------- HotelJanitorRoomSuccess
		public void HotelJanitorRoomSuccess( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
            UpdateBackground("lobby");
            AddText("You knock five times, as the maid told you to. You hear a voice from behind the door asking you to come right in.");
            AddChoice("Continue", Buttons.A, HotelJanitorRoom);
		}
		
		
		// -------------------- HotelJanitorRoom
		public void HotelJanitorRoom( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
            UpdateBackground("lobby");

            // The branches are checked from the latest stage to the earliest: finished, mission in
            // progress, first visit. A player who has finished therefore never sees the mission
            // text again, even though received_mission_from_janitor stays set.
            if (actions.Contains(Action.finished_janitor_mission))
            {
                AddText("You are in the janitor's room. He again thanks you for your help.");
            }
            else if (actions.Contains(Action.received_mission_from_janitor))
            {
                // Check here to see if both boxes have been found

                if (actions.Contains(Action.found_music_box_man) && actions.Contains(Action.found_music_box_lady))
                {
                    AddText("The janitor is overjoyed to be reunited with his cherished keepsakes, a gift from his first wife. He tells you about an old passageway he found underneath the moat as a child. If you can find it, you may be able to find your way into the Castle.");

                    // The two box flags are consumed and finished_janitor_mission is set. On the
                    // next entry the first branch matches, so the boxes cannot be handed in twice.
                    RemoveAction(Action.found_music_box_lady);
                    RemoveAction(Action.found_music_box_man);
                    AddAction(Action.finished_janitor_mission);

                    GameBase.ptr.AudioManager.PlaySound(successSound);

                    AddChoice("Continue", Buttons.A, HotelJanitorRoomFinishedMission);
                    // Returning early skips the Go west choice at the end, so the only way on is
                    // Continue into HotelJanitorRoomFinishedMission.
                    return;
                }
                else if (actions.Contains(Action.found_music_box_man) || actions.Contains(Action.found_music_box_lady))
                {
                    AddText("The janitor thanks you for your help so far, but says you will need to return both musical boxes.");
                }
                else
                {
                    // With the mission taken but neither box found, the room shows only this idle
                    // text and the exit choice below.
                    AddText("You are in the janitors room. He's sat in a chair reading a newspaper.");
                }
            }
            else
            {
                // First visit to janitor's room...

                AddText("The janitor is surprised to see you. You tell him you helped out the maid and wondered if he could identify the person in the picture. After much persuading he begins to reveal some information to you...");

                // The flag is set before the reveal scenes run. When Reveal2 sends the player back
                // here, the mission branch is taken instead of this first-visit text, and
                // HotelReception stops routing through the knock scene.
                AddAction(Action.received_mission_from_janitor);

                AddChoice("Continue", Buttons.A, HotelJanitorRoomReveal1);
                // As above, the early return hides the exit so that the first visit has to
                // continue through both reveal scenes.
                return;
            }

            AddChoice("Go west to reception", Buttons.X, HotelReception);
		}
		
		/// <summary>
		/// The first of two reveal scenes, reached only from the first-visit branch of
		/// HotelJanitorRoom. It changes no flags.
		/// </summary>
		public void HotelJanitorRoomReveal1( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "According to the janitor the man in the picture is well known to people in the town. He lives in a large Castle nearby, surrounded by a moat. The Castle is well protected, however he may know a way in..." );
			
			AddChoice( "Continue", Buttons.A, HotelJanitorRoomReveal2 );
		}
		
		public void HotelJanitorRoomReveal2( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
            AddText("But there are risks involved, and if you want to know more you must do the janitor a favor. You must recover a couple of musical boxes he lost in this hotel whilst he was away during the second world war. If you can bring them back, he promises to help you.");

            GameBase.ptr.AudioManager.PlaySound(successSound);

            // Coming back to HotelJanitorRoom with no boxes yet lands in the newspaper text, which
            // offers the way back to reception.
            AddChoice("Continue", Buttons.A, HotelJanitorRoom);
		}
		
		/// <summary>
		/// The closing scene of the janitor quest. Its Continue re-enters HotelJanitorRoom, which
		/// now matches the finished_janitor_mission branch and offers the exit.
		/// </summary>
		public void HotelJanitorRoomFinishedMission( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "However you must be on your guard as the man who owns the castle, known as \"The Collector\", has a notorious reputation for dabbling in the occult. The janitor has heard many terrible rumors about what goes in behind the moat leading to the castle. That is why people are scared." );
			
			AddChoice( "Continue", Buttons.A, HotelJanitorRoom );
		}
		
		
		// -------------------- HotelJanitorRoomFail
		public void HotelJanitorRoomFail( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
            UpdateBackground("lobby");
            AddText("You knock on the door but don't receive any response. There is a \"do not disturb\" sign on the door.");
            // Continue from the unanswered knock leads to the lobby, not back to reception.
            AddChoice("Continue", Buttons.A, HotelLobby);
		}
		
		
		// -------------------- HotelStoreRoom
		public void HotelStoreRoom( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You are in a spacious store room. There is all manner of stuff lying around here, and also in numerous differently sized boxes. A set of grubby overalls is hanging up by the door." );
			
			AddChoice( "Examine overalls", Buttons.Y, HotelStoreRoomOveralls );
			AddChoice( "Examine boxes", Buttons.A, HotelStoreRoomBoxes );

            // The drawers can be searched only until found_room_1_key is set. After that the
            // choice is dropped, so the key cannot be collected twice.
            if (!actions.Contains(Action.found_room_1_key))
            {
                AddChoice("Examine drawers", Buttons.B, HotelStoreRoomExamineDrawers);
            }

			AddChoice( "Go west to hotel entrance", Buttons.X, HotelEntrance );
		}
		
		public void HotelStoreRoomOveralls( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
						
			AddText( "With one finger on your nose you gingerly inspect the oil-smeared clothing. There doesn't seem to be anything of interest here." );
			
			AddChoice( "Continue", Buttons.A, HotelStoreRoom );
		}
		
		/// <summary>
		/// The box search is a fixed six-step chain: each step offers Continue looking to the next
		/// step or Stop looking back to the store room. No step sets a flag, and the sixth offers
		/// only the way back.
		/// </summary>
		public void HotelStoreRoomBoxes( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You open up each box in turn to look inside but it's nothing useful. There are lots of boxes here, are you sure you want to keep looking?" );
			
			AddChoice( "Continue looking", Buttons.Y, HotelStoreRoomBoxes2 );
			AddChoice( "Stop looking", Buttons.A, HotelStoreRoom );			
		}
		
		public void HotelStoreRoomBoxes2( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You open up a box to find nothing of interest. Just like the last one." );
						
			AddChoice( "Continue looking", Buttons.Y, HotelStoreRoomBoxes3 );
			AddChoice( "Stop looking", Buttons.A, HotelStoreRoom );			
		}
		
		public void HotelStoreRoomBoxes3( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "Nope. Nothing in this one either. This is getting boring." );
						
			AddChoice( "Continue looking", Buttons.Y, HotelStoreRoomBoxes4 );
			AddChoice( "Stop looking", Buttons.A, HotelStoreRoom );
		}
		
		public void HotelStoreRoomBoxes4( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "This box is as empty and boring as the last box. Do you see where this is going?" );
						
			AddChoice( "Continue looking", Buttons.Y, HotelStoreRoomBoxes5 );
			AddChoice( "Stop looking", Buttons.A, HotelStoreRoom );
		}
		
		public void HotelStoreRoomBoxes5( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "This box is full of air. Nothing more. Does that excite you?" );
						
			AddChoice( "Continue looking", Buttons.Y, HotelStoreRoomBoxes6 );
			AddChoice( "Stop looking", Buttons.A, HotelStoreRoom );
		}
		
		public void HotelStoreRoomBoxes6( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You open up the last box. You find a sacred text outlining the exact location of the lost ark! Just joking, you find nothing. Time to stop opening boxes and start progressing in this adventure..." );
						
			AddChoice( "Stop wasting time", Buttons.A, HotelStoreRoom );
		}
		
		public void HotelStoreRoomExamineDrawers( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You open up the drawers to find various bits and pieces such as pencils, erasers, paper-clips, etc. You are just about to close it when you notice something sparkling at the back of the drawer. You fish it out - it's a brand new hotel room key." );
			// The flag is added here with no prior check. The drawers choice in HotelStoreRoom is
			// hidden once it is set, so this handler is reached only while the key is missing.
			AddAction( Action.found_room_1_key );

            GameBase.ptr.AudioManager.PlaySound(successSound);

			AddChoice( "Continue", Buttons.A, HotelStoreRoom );
		}
		
		
		// -------------------- HotelRestaurantFailed
		public void HotelRestaurantFailed( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lobby" );
			
			AddText( "You try to get into the restaurant but the door is locked. You can smell the odor of paint from the other side. The sign says \"Closed for refurbishment\"." );
			
			AddChoice( "Continue", Buttons.A, HotelLobby );
		}
		
		
		// -------------------- HotelRestaurant
		public void HotelRestaurant( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "dining_room" );
			
			AddText( "You are in a large restaurant. There are tables and chairs stacked up in he corner and everything is covered in blankets. Half the room has been painted, it's very much a work in progress." );
			
			AddChoice( "Examine pictures on wall", Buttons.Y, HotelRestaurantExaminePictures );
			// Neither restaurant examine scene sets a flag; the pictures scene only hints at the
			// two music boxes the janitor asks for.
			AddChoice( "Examine ornaments", Buttons.A, HotelRestaurantOrnaments );
			AddChoice( "Go east to lobby", Buttons.B, HotelLobby );
			AddChoice( "Go west to kitchen", Buttons.X, HotelKitchen );
		}

		/// <summary>
		/// Pure description that returns to the restaurant.
		/// </summary>
		public void HotelRestaurantOrnaments( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "dining_room" );
			
			AddText( "You find a number of ornaments in a box, obviously to be taken out and replaced once the room has been decorated. However they are all cheap ceramic statures and of little interest to you." );
			
			AddChoice( "Continue", Buttons.A, HotelRestaurant );
		}

		public void HotelRestaurantExaminePictures( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "dining_room" );
			
			AddText( "The pictures are all stacked up under blankets on the tables. There's a old black and white photo here showing two musical boxes on a table, one with a dancing man and the other with a dancing lady. However there is no sign of them in the room." );			
						
			AddChoice( "Continue", Buttons.A, HotelRestaurant );
		}

		
		// -------------------- HotelKitchen
		public void HotelKitchen( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "kitchen" );
			
			AddText( "You're in the hotel kitchen. With the restaurant closed there isn't much in here; just empty shelves." );
			
			AddChoice( "Examine freezer", Buttons.Y, HotelKitchenFreezer );
			AddChoice( "Examine fridge", Buttons.A, HotelKitchenFridge );
			AddChoice( "Go east to restaurant", Buttons.B, HotelRestaurant );
			AddChoice( "Examine cupboards", Buttons.X, HotelKitchenCupboards );
		}
		
		public void HotelKitchenFreezer( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "kitchen" );
			
			AddText( "You open the freezer but nothing is inside. It isn't even turned on." );
						
			AddChoice( "Continue", Buttons.A, HotelKitchen );
		}
		
		public void HotelKitchenFridge( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "kitchen" );
			
			AddText( "You open the large wall-mounted fridge but find nothing inside other than a can-opener right at the back." );
			
			AddChoice( "Continue", Buttons.A, HotelKitchen );
			
			// Both flags are checked. found_cheese alone is not enough, because
			// HotelHall3DropCheeseSuccess clears it. already_found_cheese is never removed in this
			// file, so it keeps the cheese from being found again after it has been used.
			if ( !actions.Contains( Action.already_found_cheese ) && !actions.Contains( Action.found_cheese ) )
			{
				AddChoice( "Look behind fridge", Buttons.X, HotelKitchenFridgeBehind );
			}
		}
		
		public void HotelKitchenFridgeBehind( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "kitchen" );
			
			AddText( "You crane your neck to see behind the fridge and spot something in the darkness. It's a piece of cheese, which you retrieve" );
			// Both flags are set together. found_cheese is the item in hand, which is later
			// consumed, while already_found_cheese is the lasting record that this spot has been
			// searched.
			AddAction( Action.found_cheese );
			AddAction( Action.already_found_cheese );

            GameBase.ptr.AudioManager.PlaySound(successSound);

            // Continue re-enters HotelKitchenFridge, which now hides Look behind fridge because
            // both flags are set.
            AddChoice("Continue", Buttons.A, HotelKitchenFridge );
		}
		
		/// <summary>
		/// Description only; returns to the kitchen.
		/// </summary>
		public void HotelKitchenCupboards( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "kitchen" );
			
			AddText( "The cupboard doors swing open to reveal... an empty cupboard. Looking at the back you spot a book on cooking by Jamie Oliver. Isn't he an English chef?" );
						
			AddChoice( "Continue", Buttons.A, HotelKitchen );
		}


		// -------------------- Street1
		public void Street1( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "road" );
			
			AddText( "You are on a town street standing in front of an impressive hotel. The street stretches away to the south." );
			
			// The street is the only exit from the hotel entrance, and this choice leads back into
			// it.
			AddChoice( "Enter hotel", Buttons.Y, HotelEntrance );
			AddChoice( "Go south along street", Buttons.A, Street2 );
		}
		
		
		// -------------------- Street2
		public void Street2( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "road" );
			
			AddText( "You are on a street heading north and south. There's an antique shop to the east." );
			
			AddChoice( "Go north along street", Buttons.Y, Street1 );
			AddChoice( "Go south along street", Buttons.A, Street3 );
			AddChoice( "Enter antique shop", Buttons.B, AntiqueShop );
		}
		
		
		// -------------------- AntiqueShop
		public void AntiqueShop( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "shop" );
			
            // The same two-flag pattern as the fridge cheese. The musical-items choice stays
            // hidden after purchase, even once the janitor has consumed found_music_box_lady,
            // because already_found_music_box_lady stays set.
            if (!actions.Contains(Action.already_found_music_box_lady) && !actions.Contains(Action.found_music_box_lady))
            {			
			    AddText( "You are in a small family owned antique shop. The portly owner regards you with some interest." );
				AddChoice( "Inquire about musical items", Buttons.A, AntiqueShopAskAboutMusicBox );
			}
            else
            {
    			AddText( "You are in a small family owned antique shop. There are many wonderful things here." );
            }
			
			// These two choices and the exit are offered in both versions of the shop.
			AddChoice( "Inquire about jewelry items", Buttons.Y, AntiqueShopAskAboutJewellryItems );
			AddChoice( "Inquire about war items", Buttons.B, AntiqueShopAskAboutWarItems );
			AddChoice( "Exit shop", Buttons.X, Street2 );
		}
		
		/// <summary>
		/// Description only; the try-on choice leads to one more text scene, and both paths return
		/// to the shop without setting flags.
		/// </summary>
		public void AntiqueShopAskAboutJewellryItems( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "shop" );
			
			AddText( "The owner looks very similar to the shop owner you encountered near the ruined Abbey. He shows you an assortment of rings, bracelets and necklaces. \"You would look good in these\", he whispers under his breath, half to himself." );
			
			AddChoice( "Continue", Buttons.A, AntiqueShop );
			AddChoice( "Try on jewelry", Buttons.B, AntiqueShopAskAboutJewellryItemsWearThem );
		}
		
		public void AntiqueShopAskAboutJewellryItemsWearThem( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "shop" );
			
			AddText( "You put on a necklace and earrings. The shop owner seems to be getting a little excited..." );
			
			AddChoice( "Continue", Buttons.A, AntiqueShop );
		}
		
		public void AntiqueShopAskAboutWarItems( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "shop" );
			
			// The gas mask is bought once: the first visit sets found_gas_mask, and later visits
			// show the shorter text. No sound is played for this purchase.
			if ( !actions.Contains( Action.found_gas_mask ) )
			{
				AddText( "You are shown a selection of shell casings and helmets from the second world war. One of the items shown to you is a second world war gask mask. For some reason you feel this may come in useful, so you hand over your money." );
				
				AddAction( Action.found_gas_mask );
			}
			else
			{
				AddText( "You are shown a selection of shell casings and helmets from the second world war. Some of them German." );
			}
			
			AddChoice( "Continue", Buttons.A, AntiqueShop );
		}
		
		public void AntiqueShopAskAboutMusicBox( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "shop" );

            AddText("Amongst the battered trumpets and guitars there is a curious box with a female figure on the top of it. You recognize it as a musical box, like the one described to you by the janitor. You immediately hand over your cash.");
			
			// The lasting already_ flag and the consumable found_ flag are added together,
			// matching the cheese handling. HotelJanitorRoom removes only found_music_box_lady.
			AddAction( Action.already_found_music_box_lady );
			AddAction( Action.found_music_box_lady );

            GameBase.ptr.AudioManager.PlaySound(successSound);

			AddChoice( "Continue", Buttons.A, AntiqueShop );
		}
		
		

		// -------------------- Street3
		public void Street3( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "road" );
			
			AddText( "You are on small town street running north to south." );
			
			// The streets form a north-south line, Street1 to Street4. Only Street2 (antique shop)
			// and Street4 (bar and moat) branch off it.
			AddChoice( "Go north along street", Buttons.Y, Street2 );
			AddChoice( "Go south along street", Buttons.A, Street4 );
		}
		
		
		// -------------------- Street4
		public void Street4( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "road" );
			
			AddText( "You are on a town street running north. To the south you can see a moat in the distance with a large Castle further behind that. There's a bar here with music coming from the inside." );
			
			AddChoice( "Go north along street", Buttons.Y, Street3 );
			// South of Street4 lies Moat1; no handler in this file returns to the streets from
			// there.
			AddChoice( "Go south towards moat", Buttons.A, Moat1 );
			AddChoice( "Enter bar", Buttons.X, Bar );
		}
		
		
		// -------------------- Bar
		public void Bar( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "You are in a lively bar. There are many patrons here, some of them very much the worse for wear. There's a door with a musical note on it leading away to the back." );
			
			// Buying a beer starts a one-way chain. BarBeer1 through BarBeer7 each offer a single
			// choice, the next beer, and none leads back to the bar or the street.
			AddChoice( "Buy a beer", Buttons.A, BarBeer1 );
			AddChoice( "Exit bar", Buttons.B, Street4 );
			AddChoice( "Enter back room", Buttons.X, BarBackRoom );
		}
		
		/// <summary>
		/// The first beer scene. It sets no flags, so the chain's only effect is the text and where
		/// its single choice leads.
		/// </summary>
		public void BarBeer1( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "The refreshing beer goes down smooth. The world seems a little brighter now, a little happier..." );
			
			AddChoice( "Buy another beer", Buttons.A, BarBeer2 );
		}
		
		public void BarBeer2( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "You finish off your second beer. This isn't going to end well..." );
			
			AddChoice( "Buy another beer", Buttons.A, BarBeer3 );
		}
		
		/// <summary>
		/// The narration grows more maudlin step by step; the handlers differ only in their text
		/// and their target.
		/// </summary>
		public void BarBeer3( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "Three beers down and you notice the other people in the bar seem a lot more attractive now. You convince yourself that they may be interested in you romantically..." );
			
			AddChoice( "Buy another beer", Buttons.A, BarBeer4 );
		}
		
		public void BarBeer4( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "However you also convince yourself that other people in the bar are looking at you disrespectfully. You might have to fight them!" );
			
			AddChoice( "Buy another beer", Buttons.A, BarBeer5 );
		}
		
		public void BarBeer5( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "You think back to your first love... you are certain that they were \"the one\"..." );
			
			AddChoice( "Buy another beer", Buttons.A, BarBeer6 );
		}
		
		public void BarBeer6( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "You really ought to ring your parents far more often. Do you have any idea how much they love you? They will never stop worrying about you..." );
			
			AddChoice( "Buy another beer", Buttons.A, BarBeer7 );
		}
		
		public void BarBeer7( Object sender, EventArgs args )
		{
            savegameLocation = String.Empty;
			
            UpdateBackground( "lounge" );
			
			AddText( "Your friends, your health, your family... these are most important. Money is only a means to an end. Not having enough money may make you unhappy, but having lots of money doesn't necessarily lead to happiness." );
			
			// The chain continues to BarBeer8 with the same single button.
			AddChoice( "Buy another beer", Buttons.A, BarBeer8 );
		}
	}
}
