/*
 * Runs the museum floors of a choice-driven scene graph. Every handler has the (object, EventArgs)
 * shape, so it can be passed to AddChoice. Each handler that keeps the game going clears
 * savegameLocation, sets a background, adds narrative text and binds controller buttons to other
 * handlers in this partial class. Player progress lives in the shared actions collection: handlers
 * read flags such as museum_security_disabled and museum_set_off_fire_extinguisher to pick their
 * text and choice targets, and a few write flags through AddAction. Losing handlers take a
 * separate path: they remove this screen from GameBase.ptr and push a Hs2TextScreen with the
 * ending text instead of adding choices.
 */
using System;
using Microsoft.Xna.Framework.Input;
using _Core;

namespace _Game
{
    partial class Hs2GameScreen : GameScreen
    {
        #region Museum Methods

        /// <summary>
        /// Close-up of the Roman shield. The text is the same in both branches, and only the target
        /// of the Y choice depends on museum_security_disabled. With security disabled, opening the
        /// case goes to MuseumRomeExamineShieldFail; otherwise it goes to MuseumSecurityFail. Both
        /// targets replace this screen with an arrest text screen, so no flag state turns this
        /// exhibit into progress. Continue on A returns to MuseumRome in either case.
        /// </summary>
        public void MuseumRomeExamineShield(object sender, EventArgs args)
        {
            // Every scene handler here that stays on this screen clears this field first. The
            // losing handlers further down never touch it, because they remove the screen instead.
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");

            if(actions.Contains(Action.museum_security_disabled))
            {
                AddText("Upon close inspection, the image looks suspiciously like the plan view of Highmoor house...but then again this could be wishful thinking. You wonder what's on the other side of the shield...");
                AddChoice("Open case, examine shield", Buttons.Y, MuseumRomeExamineShieldFail);
            }
            else
            {
                AddText("Upon close inspection, the image looks suspiciously like the plan view of Highmoor house... but then again this could be wishful thinking. You wonder what's on the other side of the shield...");
                AddChoice("Open case, examine shield", Buttons.Y, MuseumSecurityFail);
            }

            // Added after the if/else, so A is bound the same way whatever the security flag is.
            AddChoice("Continue", Buttons.A, MuseumRome);
        }

        /// <summary>
        /// A flavour scene that reads and writes no flags. Its only choice, A, loops back to
        /// MuseumRome.
        /// </summary>
        public void MuseumRomeExamineSculptures(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_rome");
            AddText("The sculpture shows the head of the Emperor Caligula. Not one of the greatest roman leaders, and in family terms he wasn't too popular with his sisters.");
            AddChoice("Continue", Buttons.A, MuseumRome);
        }

        /// <summary>
        /// Losing outcome, reachable only when museum_security_disabled is already set. The screen
        /// is removed before the replacement is added, so the text screen takes over and this
        /// screen builds no more choices. The second sentence appended with += is word for word the
        /// same as in the mummy and condor fail handlers.
        /// </summary>
        public void MuseumRomeExamineShieldFail(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "Upon closer inspection the similarity between the roman shield and the layout of Highmoor house seems to be purely coincidental.";
            text += " This isn't the item you are looking for. As the security systems re-activate you are arrested and taken away by the museum guards...";
            // Each losing handler in this region passes the same graveyard background path and
            // ScrollingTextScreenFadeTime. Only the text string differs between them.
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// Shared losing target for the Rome shield and the Egyptian sarcophagus when
        /// museum_security_disabled is absent. Unlike the exhibit-specific *Fail handlers, its text
        /// does not name the object that was touched.
        /// </summary>
        public void MuseumSecurityFail(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "As soon as you start touching the exhibit the alarm goes off. Within minutes you are arrested and led away from the museum in handcuffs. This is the end of your adventure...";
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// First-floor hub. mapName is set only in the stairwell handlers, not in the room scenes,
        /// so the map value is refreshed each time the player passes a stairwell. Buttons follow
        /// the layout shared by the first three floors: Y goes up, A goes down, B goes east and X
        /// goes west.
        /// </summary>
        public void MuseumStairwellFirstFloor(object sender, EventArgs args)
        {
            mapName = "map_museum";
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            AddText("You you are next to the stairwell on the first floor. Many steps lead down... and up...");
            // Only the floor-changing choices pass the extra "footsteps-4" string. Moves sideways
            // into rooms use the three-argument AddChoice.
            AddChoice("Go up to second floor", Buttons.Y, MuseumStairwellSecondFloor, "footsteps-4");
            AddChoice("Go down to ground floor", Buttons.A, MuseumStairwellGroundFloor, "footsteps-4");
            AddChoice("Go east to Egypt room", Buttons.B, MuseumEgypt);
            AddChoice("Go west to Asia room", Buttons.X, MuseumAsia);
        }

        /// <summary>
        /// Egypt room hub, east of the first-floor stairwell. It offers three examine scenes on Y,
        /// A and B, and each of those scenes sends A back here. X returns west to the stairwell.
        /// </summary>
        public void MuseumEgypt(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_egypt");
            AddText("You are in the section of the museum covering ancient Egypt. There are enormous and impressive statues here of gods and pharaohs, tombs containing mummies and, taking pride of place, the Rosetta stone.");
            AddChoice("Examine statues", Buttons.Y, MuseumEgyptExamineStatues);
            AddChoice("Examine mummies", Buttons.A, MuseumEgyptExamineMummies);
            AddChoice("Examine Rosetta stone", Buttons.B, MuseumEgyptExamineRosettaStone);
            AddChoice("Go west to first floor stairwell", Buttons.X, MuseumStairwellFirstFloor);
        }

        /// <summary>
        /// The description is fixed. As with the Rome shield, only the Y target changes with
        /// museum_security_disabled, and both targets end in arrest. No combination of flags makes
        /// the sarcophagus a winning choice.
        /// </summary>
        public void MuseumEgyptExamineMummies(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_egypt");
            AddText("The sarcophagus is closed, but the hieroglyphs inscribed upon it have immediately caught your attention for some reason. When you look close you realize that there is a painting of this very tomb back at Highmoor house. You wonder what might be hidden in the tomb...");
            if (actions.Contains(Action.museum_security_disabled))
            {
                AddChoice("Open sarcophagus", Buttons.Y, MuseumEgyptExamineMummyFail);
            }
            else
            {
                AddChoice("Open sarcophagus", Buttons.Y, MuseumSecurityFail);
            }
            AddChoice("Continue", Buttons.A, MuseumEgypt);
        }

        /// <summary>
        /// Reached only from MuseumEgyptExamineMummies while security is disabled. It removes this
        /// screen and then pushes the arrest text, following the same order as the other losing
        /// handlers.
        /// </summary>
        public void MuseumEgyptExamineMummyFail(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "You quickly open the tomb and look inside. Other than a bandaged three century year old corpse there is nothing of interest inside.";
            text += " This isn't the item you are looking for. As the security systems re-activate you are arrested and taken away by the museum guards...";
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// A flavour scene with no flag checks. A returns to the Egypt room hub.
        /// </summary>
        public void MuseumEgyptExamineStatues(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_egypt");
            AddText("The ancient statues are all large and imposing, in particular the huge statue of Ramesses II. The hole on the right of the torso is said to have been made by members of Napoleon's expedition to Egypt at the end of the eighteenth century, in an unsuccessful attempt to remove the statue.");
            AddChoice("Continue", Buttons.A, MuseumEgypt);
        }

        /// <summary>
        /// A flavour scene with no flag checks. A returns to the Egypt room hub, like the other
        /// Egypt exhibits.
        /// </summary>
        public void MuseumEgyptExamineRosettaStone(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_egypt");
            AddText("The Rosetta Stone is a stone with writing on it in two languages (Egyptian and Greek), using three scripts (hieroglyphic, demotic and Greek). It was instrumental in deciphering hieroglyphs for the first time. The stone is illuminated by dozens of lights flashing from the phone users taking photographs.");
            AddChoice("Continue", Buttons.A, MuseumEgypt);
        }

        /// <summary>
        /// Asia room hub, west of the stairwell. Going back east uses B, which keeps B as east and
        /// X as west on the floor map. The exhibits therefore sit on Y, A and X.
        /// </summary>
        public void MuseumAsia(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_asia");
            AddText("You are in the Asia room. There are many different wonderful treasures to see here, as it covers far away places such as China, Japan, and the Indian subcontinent.");
            AddChoice("Examine Japanese exhibits", Buttons.Y, MuseumAsiaJapan);
            AddChoice("Examine Chinese exhibits", Buttons.A, MuseumAsiaChina);
            AddChoice("Examine Indian exhibits", Buttons.X, MuseumAsiaIndia);
            AddChoice("Go east to stairwell", Buttons.B, MuseumStairwellFirstFloor);
        }

        /// <summary>
        /// A flavour scene. A returns to MuseumAsia, and no flags are read.
        /// </summary>
        public void MuseumAsiaJapan(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_asia");
            AddText("You are looking at a magnificent set of Samurai armor. The helmet and mask is particularly fearsome. You dread to think about how many people may have lost their lives to the glimmering katana in the display case next to the armor.");
            AddChoice("Continue", Buttons.A, MuseumAsia);
        }

        /// <summary>
        /// A flavour scene that returns to MuseumAsia on A.
        /// </summary>
        public void MuseumAsiaChina(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_asia");
            AddText("The Chinese exhibits have many fine vases and exquisite works of porcelain. There is a long dragon here, which is made of some type of silk and is displayed on sticks. The display says it was used for ceremonial purposes.");
            AddChoice("Continue", Buttons.A, MuseumAsia);
        }

        /// <summary>
        /// A flavour scene that returns to MuseumAsia on A. The escaped quotes keep the exhibit
        /// title inside the string literal.
        /// </summary>
        public void MuseumAsiaIndia(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_asia");
            AddText("The India room has an interesting piece called \"Tipu's tiger\". It's a mechanical toy of a tiger mauling to death a European soldier. It was created for Tipu Sultan, the ruler of the Kingdom of Mysore in India, in the 18th century. What fun!");
            AddChoice("Continue", Buttons.A, MuseumAsia);
        }
 
        /// <summary>
        /// Second-floor hub. Like the other stairwells, it sets mapName and clears
        /// savegameLocation. Y climbs to the third floor, A descends to the first floor, B goes
        /// east to the money room and X goes west to the medieval room.
        /// </summary>
        public void MuseumStairwellSecondFloor(object sender, EventArgs args)
        {
            mapName = "map_museum";
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            AddText("You are standing on the second floor stairwell. Steps lead up... and down...");
            AddChoice("Go up to third floor", Buttons.Y, MuseumStairwellThirdFloor, "footsteps-4");
            AddChoice("Go down to first floor", Buttons.A, MuseumStairwellFirstFloor, "footsteps-4");
            AddChoice("Go east to money room", Buttons.B, MuseumMoney);
            AddChoice("Go west to medieval room", Buttons.X, MuseumMediaval);
        }

        /// <summary>
        /// A dead end. The room can't be entered, so the scene reuses the stairwell background and
        /// offers only X back west to the second-floor stairwell.
        /// </summary>
        public void MuseumMoney(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            AddText("You are standing at the entrance to the museum about money which, ironically, is the only part of the museum that requires a fee to enter. However you can't enter as it's being refurbished. What a shame.");
            AddChoice("Go west to stairwell", Buttons.X, MuseumStairwellSecondFloor);
        }

        /// <summary>
        /// The medieval room's text reflects museum_set_off_fire_extinguisher, showing the guard as
        /// absent or present. The four choices are the same either way, because the flag's real
        /// effect on play is applied inside MuseumMediavalExamineArmour.
        /// </summary>
        public void MuseumMediaval(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");

            if (actions.Contains(Action.museum_set_off_fire_extinguisher))
            {
                AddText("You are in the medieval room of the museum. There are no guards here, as they are near the stairs sorting out the mess from a fire extinguisher.");
            }
            else
            {
                AddText("You are in the medieval room of the museum. There's a rather alert-looking security guard watching over the various weapons and suits of armor. There are many interesting heraldic shields on alongside weapons such as swords and crossbows.");
            }
            
            AddChoice("Examine suit of armor", Buttons.Y, MuseumMediavalExamineArmour);
            AddChoice("Examine shields", Buttons.A, MuseumMediavalExamineShields);
            AddChoice("Examine weapons", Buttons.X, MuseumMediavalExamineWeapons);
            AddChoice("Go east to second floor stairwell", Buttons.B, MuseumStairwellSecondFloor);
        }

        /// <summary>
        /// Central gate of the museum puzzle. Until found_museum_abbey_location is set, the scene
        /// chooses one of four texts from two flags and one of three choice sets from two other
        /// checks. Once that flag is set, the case is described as closed and only Continue is
        /// offered. This retires the sword, shield and helmet scenes, because they are reachable
        /// only through this method.
        /// </summary>
        public void MuseumMediavalExamineArmour(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");

            // if player hasn't found the abbey location clue yet
            if (!actions.Contains(Action.found_museum_abbey_location))
            {
                // if the player is already aware of the armor shield clue, look for hints in the description
                if (actions.Contains(Action.found_manuscript_armour_clue))
                {
                    // if the guard has left the building...
                    if (actions.Contains(Action.museum_set_off_fire_extinguisher))
                    {
                        // The clue is known and the guard is gone. This is one of the four text
                        // variants, chosen from found_manuscript_armour_clue and
                        // museum_set_off_fire_extinguisher.
                        AddText("The armor is a truly impressive sight. From memory you can see that the design on the shield clearly matches the one you discovered in the museum manuscripts library. With the security guard gone, you have the room to yourself.");
                    }
                    else
                    {
                        AddText("The armor is a truly impressive sight. From memory you can see that the design on the shield clearly matches the one you discovered in the museum manuscripts library. There is a security guard here.");
                    }
                }
                else
                {
                    // still in the dark phase, display the normal description
                    if (actions.Contains(Action.museum_set_off_fire_extinguisher))
                    {
                        // The clue is not yet known and the guard is gone. The wording differs
                        // from the clue-known branch only in its middle sentence.
                        AddText("The armor is a truly impressive sight. Standing 7 feet tall, with a large shield and longsword by its side, you can imagine the wearer of this armor cut swathes through the enemy line. With the security guard gone, you have the room to yourself.");
                    }
                    else
                    {
                        AddText("The armor is a truly impressive sight. Standing 7 feet tall, with a large shield and longsword by its side, you can imagine the wearer of this armor cut swathes through the enemy line. There is a security guard here.");
                    }
                }
                
                // found_manuscript_armour_clue affects only the text above. The choice set depends
                // on museum_security_disabled and museum_set_off_fire_extinguisher. For example,
                // with security disabled but the extinguisher flag unset, Y, X and B all go to
                // MuseumMediavalExamineArmourFailedSecurityGuard. With security still on, they all
                // go to MuseumMediavalExamineArmourFailedSecurityEnabled, whatever the
                // extinguisher flag is. Only with both flags set do the choices reach the sword,
                // shield and helmet scenes.
                if (actions.Contains(Action.museum_security_disabled))
                {
                    if (actions.Contains(Action.museum_set_off_fire_extinguisher))
                    {
                        AddChoice("Open case, examine sword", Buttons.Y, MuseumMediavalExamineArmourSword);
                        AddChoice("Open case, examine shield", Buttons.X, MuseumMediavalExamineArmourShield);
                        AddChoice("Open case, examine helmet", Buttons.B, MuseumMediavalExamineArmourHelmet);
                    }
                    else
                    {
                        // The labels and buttons are identical to the winning set, so the menu
                        // looks the same in every state and only the handler behind each choice
                        // changes.
                        AddChoice("Open case, examine sword", Buttons.Y, MuseumMediavalExamineArmourFailedSecurityGuard);
                        AddChoice("Open case, examine shield", Buttons.X, MuseumMediavalExamineArmourFailedSecurityGuard);
                        AddChoice("Open case, examine helmet", Buttons.B, MuseumMediavalExamineArmourFailedSecurityGuard);
                    }
                }
                else
                {
                    // With security enabled, the extinguisher flag is not consulted at all. All
                    // three objects lead to the alarm ending.
                    AddChoice("Open case, examine sword", Buttons.Y, MuseumMediavalExamineArmourFailedSecurityEnabled);
                    AddChoice("Open case, examine shield", Buttons.X, MuseumMediavalExamineArmourFailedSecurityEnabled);
                    AddChoice("Open case, examine helmet", Buttons.B, MuseumMediavalExamineArmourFailedSecurityEnabled);
                }
            }
            else
            {
                // This branch is shown after the sword hilt scene has added
                // found_museum_abbey_location. No case choices are added here, only the Continue
                // below.
                AddText("There's a suit of armor here in a closed display case. You have been careful to leave no indication that the armor has been tampered with.");
            }

            // Added after every branch, so A always leads back to the medieval room, including in
            // the closed-case state.
            AddChoice("Continue", Buttons.A, MuseumMediaval);
        }

        public void MuseumMediavalExamineShields(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The shields are all basically similar in size and design, but are distinguished from each other by the colorful designs on the front, designed so that armor-wearing combatants could tell each other apart in battle.");
            AddChoice("Continue", Buttons.A, MuseumMediaval);
        }

        public void MuseumMediavalExamineWeapons(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The museum boasts of fine selection of weapons from the middle ages. Longswords, pikes, crossbows and all manner of slashing and stabbing instruments of war. The noise of battle must have been deafening!");
            AddChoice("Continue", Buttons.A, MuseumMediaval);
        }

        /// <summary>
        /// Arrest ending used when the armour case is opened while museum_security_disabled is
        /// absent.
        /// </summary>
        public void MuseumMediavalExamineArmourFailedSecurityEnabled(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "As soon as you open the display case the alarm goes off. Within minutes you are arrested and led away from the museum in handcuffs. This is the end of your adventure...";
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// Arrest ending used when security is disabled but museum_set_off_fire_extinguisher is not
        /// set, so the guard is still in the room.
        /// </summary>
        public void MuseumMediavalExamineArmourFailedSecurityGuard(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "As soon as you open the display case the security guard, who had been watching you closely the entire time, comes over to apprehend you. Within minutes you are arrested and led away from the museum in handcuffs. This is the end of your adventure...";
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// Reachable only through the both-flags branch of MuseumMediavalExamineArmour. A returns
        /// there. Y and X lead to flavour scenes, and only B, the hilt, advances the puzzle.
        /// </summary>
        public void MuseumMediavalExamineArmourSword(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The longsword is characterised not so much by a longer blade, but by a longer grip, which indicates a weapon designed for two-handed use. It looks a very fearsome weapon indeed.");
            AddChoice("Take sword", Buttons.Y, MuseumMediavalExamineArmourTakeSword);
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmour);
            AddChoice("Examine sword hilt", Buttons.B, MuseumMediavalExamineArmourSwordHilt);
            AddChoice("Examine sword blade", Buttons.X, MuseumMediavalExamineArmourSwordBlade);
        }

        /// <summary>
        /// Adds found_museum_abbey_location and plays successSound as soon as the scene is entered,
        /// with no prior check. After this, MuseumMediavalExamineArmour takes its closed-case
        /// branch, so the sword and this scene can no longer be reached through it.
        /// </summary>
        public void MuseumMediavalExamineArmourSwordHilt(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddAction(Action.found_museum_abbey_location);
            GameBase.ptr.AudioManager.PlaySound(successSound);
            AddText("Upon closer examination you can see that the hilt of the sword has a familiar shape. With sudden realization you compare it to the design on the signet ring you are carrying... they match! You insert the ring into the hilt of the sword and it clicks into place. You then turn it to remove the end of the sword to find a tightly rolled up piece of paper inside the sword handle...");
            // The only way out is A to the map scene. The player cannot return straight to the
            // armour from here.
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmourSwordHiltFoundMap);
        }

        /// <summary>
        /// Adds found_museum_abbey_location again before showing the map text. Its A choice returns
        /// to MuseumMediavalExamineArmour, which from now on shows only the closed case and
        /// Continue.
        /// </summary>
        public void MuseumMediavalExamineArmourSwordHiltFoundMap(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddAction(Action.found_museum_abbey_location);
            AddText("The paper shows what appears to be a map of France. There's a cross over a location in the south of the country with a picture of a stained-glass window next to it. Your next course of action is obvious... you must travel to this place and continue your investigations from there!");
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmour);
        }

        /// <summary>
        /// A flavour scene. A returns to the armour scene while found_museum_abbey_location is
        /// still unset.
        /// </summary>
        public void MuseumMediavalExamineArmourSwordBlade(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The longsword blade is as sharp now as it was when the sword was manufactured. You wonder if this sword has seen any battle at all.");
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmour);
        }

        /// <summary>
        /// Taking the sword never succeeds. The scene writes no flag and returns to the armour
        /// scene on A.
        /// </summary>
        public void MuseumMediavalExamineArmourTakeSword(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The sword is fixed firmly in place; you can't remove it. Besides, waving a medieval sword around in a museum is probably not the best way to remain incognito.");
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmour);
        }

        /// <summary>
        /// Confirms the manuscript clue in its text but adds no action. The clue flags are read
        /// elsewhere, not written here.
        /// </summary>
        public void MuseumMediavalExamineArmourShield(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The shield image is definitely the same one as the one you saw in the manuscripts library. It shows 3 pink salmon over a thick wavy blue line; presumably a river.");
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmour);
        }

        /// <summary>
        /// A flavour scene that returns to the armour scene on A.
        /// </summary>
        public void MuseumMediavalExamineArmourHelmet(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_medieval");
            AddText("The helmet has two slits to see out of and the metal sticks out at the front. Reading the display information you see that it's a bascinet helmet.");
            AddChoice("Continue", Buttons.A, MuseumMediavalExamineArmour);
        }

        /// <summary>
        /// Third-floor hub. It uses the same button layout as the lower stairwells: Y up to the
        /// fourth floor, A down, B east to the Americas and X west to Africa.
        /// </summary>
        public void MuseumStairwellThirdFloor(object sender, EventArgs args)
        {
            mapName = "map_museum";
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            AddText("You next to the stairs on the third floor.");
            AddChoice("Go up to top floor", Buttons.Y, MuseumStairwellFourthFloor, "footsteps-4");
            AddChoice("Go down to second floor", Buttons.A, MuseumStairwellSecondFloor, "footsteps-4");
            AddChoice("Go east to Americas room", Buttons.B, MuseumAmericas);
            AddChoice("Go west to Africa room", Buttons.X, MuseumAfrica);
        }

        /// <summary>
        /// Africa room, west of the stairwell. It binds A and X to exhibits and B back east, and
        /// binds no choice to Y.
        /// </summary>
        public void MuseumAfrica(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_africa");
            AddText("You are surrounded by many wooden tribal masks and religious icons in the Africa section. There is an interesting statue of an animal here; The Royal Ivory Leopard.");
            AddChoice("Examine textiles", Buttons.A, MuseumAfricaTextiles);
            AddChoice("Go east to third floor stairwell", Buttons.B, MuseumStairwellThirdFloor);
            AddChoice("Examine masks", Buttons.X, MuseumAfricaMasks);
        }

        /// <summary>
        /// A flavour scene that returns to MuseumAfrica on A.
        /// </summary>
        public void MuseumAfricaTextiles(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_africa");
            AddText("There are many colorful textiles here. Weaving and the textiles were and still are very important to the African culture. The textiles included both men and women and the cloth they made was unique to their tribe through the patterns and spiritual meanings behind them.");
            AddChoice("Continue", Buttons.A, MuseumAfrica);
        }

        /// <summary>
        /// A flavour scene that returns to MuseumAfrica on A.
        /// </summary>
        public void MuseumAfricaMasks(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_africa");
            AddText("Ritual and ceremonial masks are an essential feature of the traditional culture and art of the peoples of Saharan and West Africa. They give you the creeps!");
            AddChoice("Continue", Buttons.A, MuseumAfrica);
        }

        /// <summary>
        /// Americas room, east of the stairwell. The three exhibits sit on Y, A and B, and X goes
        /// back west. Only the wigwam and, through the jewellery, the condor involve flags.
        /// </summary>
        public void MuseumAmericas(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_americas");
            AddText("There is a wide diversity of exhibits in the Americas room. A large wigwam from north Americas sits uneasily alongside an Eskimo sledge and numerous items of ornamental jewelery from south and central America.");
            AddChoice("Examine sledge", Buttons.Y, MuseumAmericasExamineSledge);
            AddChoice("Examine jewelery", Buttons.A, MuseumAmericasExamineJewellry);
            AddChoice("Examine wigwam", Buttons.B, MuseumAmericasExamineWigwam);
            AddChoice("Go west to third floor stairwell", Buttons.X, MuseumStairwellThirdFloor);
        }

        /// <summary>
        /// A flavour scene with no flags. A returns to the Americas room.
        /// </summary>
        public void MuseumAmericasExamineSledge(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_americas");
            AddText("The sledge looks somewhat rickety and is held together with animal hides. It has some writing on it... Rosebud?");
            AddChoice("Continue", Buttons.A, MuseumAmericas);
        }

        /// <summary>
        /// Y leads to the condor close-up, which holds the only security-gated choice in this room.
        /// That choice is added after Continue but is still bound to its own button.
        /// </summary>
        public void MuseumAmericasExamineJewellry(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_americas");
            AddText("The jewelery, from long lost civilizations such as the Incas, Aztecs and Mayans, is ornate and fabulous. They are made of gold and other previous metals. One item in particular catches your interest, a small statue of a golden condor.");
            AddChoice("Continue", Buttons.A, MuseumAmericas);
            AddChoice("Examine golden condor", Buttons.Y, MuseumAmericasExamineJewellryCondor);
        }

        /// <summary>
        /// Same gating pattern as the Rome shield and the sarcophagus. Y goes to
        /// MuseumAmericasExamineJewellryCondorFail when security is disabled and to the alarm
        /// ending otherwise. Both targets remove this screen.
        /// </summary>
        public void MuseumAmericasExamineJewellryCondor(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_americas");
            AddText("The condor looks similar in shape to a mosaic you remember in the maze garden of Highmoor house. You think you might be able to see some kind of inscription on the back, but without taking the statue out of its display case you can't be sure.");
            AddChoice("Continue", Buttons.A, MuseumAmericas);

            if (actions.Contains(Action.museum_security_disabled))
            {
                AddChoice("Open case and examine condor statue", Buttons.Y, MuseumAmericasExamineJewellryCondorFail);
            }
            else
            {
                AddChoice("Open case and examine condor statue", Buttons.Y, MuseumAmericasExamineJewellryCondorSecurityEnabled);
            }
        }

        /// <summary>
        /// Alarm ending for the condor. Its text is the same as the armour case's security-enabled
        /// ending, but it is kept as a separate handler.
        /// </summary>
        public void MuseumAmericasExamineJewellryCondorSecurityEnabled(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "As soon as you open the display case the alarm goes off. Within minutes you are arrested and led away from the museum in handcuffs. This is the end of your adventure...";
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// Reached only with museum_security_disabled set. It builds its text from two pieces like
        /// the other exhibit-specific losing handlers.
        /// </summary>
        public void MuseumAmericasExamineJewellryCondorFail(object sender, EventArgs args)
        {
            GameBase.ptr.RemoveScreen(this);
            string text = "You look closely at the back of the condor statue to find nothing but illegible scratches.";
            text += " This isn't the item you are looking for. As the security systems re-activate you are arrested and taken away by the museum guards...";
            GameBase.ptr.AddScreen(new Hs2TextScreen(text, "textures/backgrounds/graveyard", ScrollingTextScreenFadeTime));
        }

        /// <summary>
        /// The only place in this file that adds museum_found_fire_extinguisher_key. The flag also
        /// acts as its own guard. On the first visit, the else branch shows the key, adds the flag
        /// and plays successSound. On later visits, the first branch runs, so neither the flag nor
        /// the sound is repeated.
        /// </summary>
        public void MuseumAmericasExamineWigwam(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_americas");
            if (actions.Contains(Action.museum_found_fire_extinguisher_key))
            {
                AddText("The wigwam is a domed room dwelling formerly used by certain Native American tribes, and still used for ceremonial purposes. The domed, round shelter was used by many different Native American cultures. The curved surfaces make it an ideal shelter for all kinds of conditions. However it's no match for a 5 star hotel.");
            }
            else
            {
                AddText("The wigwam is a domed room dwelling formerly used by certain Native American tribes, and still used for ceremonial purposes. The domed, round shelter was used by many different Native American cultures. The curved surfaces make it an ideal shelter for all kinds of conditions. You notice an object somebody must have dropped inside the wigwam. It's some kind of key.");
                AddAction(Action.museum_found_fire_extinguisher_key);
                GameBase.ptr.AudioManager.PlaySound(successSound);
            }

            AddChoice("Continue", Buttons.A, MuseumAmericas);
        }

        /// <summary>
        /// Fourth-floor hub, and the only stairwell without an up choice. Once
        /// museum_set_off_fire_extinguisher is set, the extinguisher choice is dropped and Y stays
        /// unbound. Before that, Y depends on the wigwam key: with
        /// museum_found_fire_extinguisher_key it leads to
        /// MuseumStairwellFourthFloorExamineFireExtinguisherCanActivate, and without it to the
        /// locked view.
        /// </summary>
        public void MuseumStairwellFourthFloor(object sender, EventArgs args)
        {
            mapName = "map_museum";
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            if (actions.Contains(Action.museum_set_off_fire_extinguisher))
            {
                AddText("You are on the fourth floor near the stairs. There are security guards and cleaners here sorting out the mess from a fire extinguisher that had been set off.");
            }
            else
            {
                AddText("You are on the fourth floor near the stairs. There is nothing of interest here other than a fire extinguisher attached to the wall.");
                if (actions.Contains(Action.museum_found_fire_extinguisher_key))
                {
                    AddChoice("Examine fire extinguisher", Buttons.Y, MuseumStairwellFourthFloorExamineFireExtinguisherCanActivate);
                }
                else
                {
                    AddChoice("Examine fire extinguisher", Buttons.Y, MuseumStairwellFourthFloorExamineFireExtinguisher);
                }
            }

            // These three choices are added after the if/else, so A, B and X are available in
            // every state of this floor.
            AddChoice("Go down to third floor", Buttons.A, MuseumStairwellThirdFloor, "footsteps-4");
            AddChoice("Go east to manuscripts library", Buttons.B, MuseumManuscriptsLibrary);
            AddChoice("Go west to modern library", Buttons.X, MuseumModernLibrary);
        }

        /// <summary>
        /// View used while the key has not been found. It offers no action, only A back to the
        /// stairwell.
        /// </summary>
        public void MuseumStairwellFourthFloorExamineFireExtinguisher(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            AddText("The fire extinguisher is fixed to the wall with a lock. You can imagine it would cause a huge mess if it was sprayed around.");
            AddChoice("Continue", Buttons.A, MuseumStairwellFourthFloor);
        }

        /// <summary>
        /// Reached only when museum_found_fire_extinguisher_key is set. Y offers activation through
        /// MuseumStairwellFourthFloorExamineFireExtinguisherActivate, and A returns to the
        /// fourth-floor stairwell without using the extinguisher.
        /// </summary>
        public void MuseumStairwellFourthFloorExamineFireExtinguisherCanActivate(object sender, EventArgs args)
        {
            savegameLocation = string.Empty;
            UpdateBackground("museum_stairwell");
            AddText("The fire extinguisher is fixed to the wall with a lock. However with the key you obtained earlier you have the option of removing it from the wall and using it.");
            AddChoice("Activate fire extinguisher", Buttons.Y, MuseumStairwellFourthFloorExamineFireExtinguisherActivate);
            AddChoice("Continue", Buttons.A, MuseumStairwellFourthFloor);
        }
        #endregion
    }
}
