using _Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace _Game
{
    // All the ode codes for the games actions
    public enum Action
    {
        /// <summary>
        /// Saves store each action as its integer value, so inserting or reordering members changes
        /// what existing saves load as. The trailing numbers record those values.
        /// </summary>
        found_signet_ring,              // 0
        found_museum_map,               // 1
        found_museum_abbey_location,    // 2
        found_museum_security_key,      // 3
        found_manuscript_armour_clue,   // 4
        museum_security_disabled,       // 5
        museum_found_fire_extinguisher_key, // 6
        museum_set_off_fire_extinguisher,   // 7
        bb_stranger_room_open,          // 8
        bb_maid_room_open,              // 9

        already_found_yellow_herb,      // 10
        found_yellow_herb,              // 11
        already_found_red_herb,         // 12
        found_red_herb,                 // 13
        already_found_green_herb,       // 14
        found_green_herb,               // 15
        already_found_mushrooms,        // 16
        found_mushrooms,                // 17

        found_batteries,                // 18
        found_flashlight,               // 19
        found_tower_key,                // 20
        found_photo,                    // 21
        found_rail_ticket,              // 22
        found_crowbar,                  // 23
        boar_departed,                  // 24

        discovered_abbey_paving_stone,  // 25

        bashed_on_head,                 // 26
        helped_maid,                    // 27

        already_found_sock,             // 28
        found_sock,                     // 29
        already_found_music_box_man,    // 30
        found_music_box_man,            // 31
        already_found_music_box_lady,   // 32
        found_music_box_lady,           // 33
        already_found_cheese,           // 34
        found_cheese,                   // 35

        found_lost_maid_key,            // 36
        found_room_1_key,               // 37
        found_restaurant_key,           // 38
        received_mission_from_janitor,  // 39
        finished_janitor_mission,       // 40

        moved_boulder,                  // 41
        already_found_wooden_branch,    // 42
        found_wooden_branch,            // 43
        found_gas_mask,                 // 44
        already_found_umbrella,         // 45
        found_umbrella,                 // 46
        filled_umbrella_with_water,     // 47

        disabled_electricity_on_key,    // 48
        found_statue_key,               // 49
        found_glasses,                  // 50

        already_found_meat,             // 51
        found_meat,                     // 52
        found_safe,                     // 53
        safe_opened,                    // 54

        already_found_white_gloves,     // 55
        found_white_gloves,             // 56

        already_found_magnifying_glass, // 57
        found_magnifying_glass,         // 58
        discovered_magic_word,          // 59

        dog_gone,                       // 60

        second_floor_unlocked,          // 61
        found_final_key,                // 62

        freed_werewolf,                 // 63

        /// <summary>
        /// Max equals 64, one more than the highest action value.
        /// </summary>
        Max
    }

    public class Hs2Storage: IStorageUser
    {
        public List<Action> actions = new List<Action>();
        /// <summary>
        /// Set true once Read or Write finishes; nothing in this class sets it back to false.
        /// </summary>
        public bool done = false;

        public string savegameLocation = string.Empty;

        /// <summary>
        /// Clears the list first, so a read replaces the previous actions instead of adding to
        /// them. Convert.ToInt32 throws FormatException on a non-numeric line, and a count of zero
        /// or below reads no action lines. Each value is cast to Action without a range check.
        /// </summary>
        public void Read(StreamReader reader)
        {
            actions.Clear();

            string line = reader.ReadLine();
            int count = Convert.ToInt32(line);
            while (count>0)
            {
                count--;
                // Read one row
                line = reader.ReadLine();
                actions.Add((Action)Convert.ToInt32(line));
            }

            // Read last, as in Write, so the location line comes after all the action lines.
            savegameLocation = reader.ReadLine();
            done = true;
        }

        public void Write(StreamWriter writer)
        {
            writer.WriteLine(actions.Count);
            foreach (Action a in actions)
            {
                writer.WriteLine((int)a);
            }

            writer.WriteLine(savegameLocation);
            done = true;
        }
    }
}
