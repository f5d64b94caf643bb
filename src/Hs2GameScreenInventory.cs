/*
 * Shows a popup listing the items the player carries. The constructor builds three entities: a
 * dimmed full-screen overlay, a text block of items and a back button. All three go into one
 * EntityManager, and the Update, Draw and HandleInput overrides forward to it. The item text is
 * built once, at construction, from the list of recorded actions. The screen closes through the
 * button callback or an A or B press, which both call GameBase.ptr.RemoveScreen. UnloadContent
 * disposes the overlay texture that the constructor created.
 */
namespace _Game
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    using _Core;

    internal class Hs2GameScreenInventory : GameScreen
    {
        /// <summary>
        /// Owns every entity this screen creates, so fading, movement, drawing and input for the
        /// overlay, text and button all happen through it.
        /// </summary>
        private EntityManager entityManager = new EntityManager();
        /// <summary>
        /// Kept as a field so UnloadContent can dispose the texture made in the constructor.
        /// </summary>
        private Texture2D overlayTexture;

        public Hs2GameScreenInventory(List<Action> actions)
        {
            // Black at 0.90 alpha over the full Resolution width and height, so the screen
            // underneath stays faintly visible behind the popup.
            overlayTexture = TextureHelper.CreateTexture(GameBase.ptr.GraphicsDevice, Resolution.Width, Resolution.Height, Color.Black * 0.90f);

            var overlay = EntityFactory.CreateSprite("background_overlay", overlayTexture);
            overlay.FadeIn(250);
            entityManager.Add(overlay);

            // Starts 50 right and 100 down from the safe-area corner. The move on the next lines
            // shifts it 50 further right, so it settles 100 in from the safe-area left edge.
            var inventory = EntityFactory.CreateText("stuff I have", FontType.Narrator, Temp.Vector2(Resolution.SafeAreaXOffset + 50, Resolution.SafeAreaYOffset + 100), GetInventoryText(actions), Color.LightGray);
            inventory.FadeIn(150);
            inventory.MoveToTrivial(500, new Vector2(inventory.Position.X + 50, inventory.Position.Y));
            entityManager.Add(inventory);

            var spriteSheet = (GameBase.ptr.Database.Get(SpriteSheetDB.key) as SpriteSheetDB).Get("default");
            var button = Buttons.LeftShoulder;
            var keyboard = Keys.I;
            var buttonPosition = new Vector2(Resolution.SafeAreaXOffset, Resolution.SafeAreaYOffset+30);
            var backToGameButton = EntityFactory.CreateUIButton("Inventory", spriteSheet, UIHelper.ButtonToTextureName(button), buttonPosition, "       Back", button, keyboard, BackToGame, true, Color.White, FontType.Narrator, Temp.Vector2(0, -3));
            backToGameButton.UiState = UiState.Tooltip;
            backToGameButton.FadeIn(100);
            entityManager.Add(backToGameButton);
        }

        /// <summary>
        /// Checks item actions in a fixed order and appends one line per item found, so the lines
        /// follow this code's order, not pickup order. Contains is a yes/no test, so a repeated
        /// action still yields one line. For example, a list holding found_flashlight then
        /// found_batteries gives the header, a blank line, the batteries line, then the flashlight
        /// line.
        /// </summary>
        private string GetInventoryText(List<Action> actions)
        {
            var text = string.Empty;

            if (actions.Contains(Action.found_signet_ring))
            {
                text += "A signet ring given to you by your aunt. It has a distinctive pattern.\n";
            }

            if (actions.Contains(Action.found_museum_map))
            {
                // This entry ends in two newlines, so a blank line follows the map whenever it is
                // listed.
                text += "A map of the British Museum\n\n";
            }

            if (actions.Contains(Action.found_museum_security_key))
            {
                text += "A set of jangling keys\n";
            }

            if (actions.Contains(Action.museum_found_fire_extinguisher_key))
            {
                text += "A small allen key used for activating a fire extinguisher\n";
            }

            if (actions.Contains(Action.found_museum_abbey_location))
            {
                text += "A map of France on old paper. A location has been highlighted in ink.\n";
            }

            if (actions.Contains(Action.found_yellow_herb))
            {
                text += "A small yellow herb\n";
            }

            if (actions.Contains(Action.found_red_herb))
            {
                text += "a small red herb\n";
            }

            if (actions.Contains(Action.found_green_herb))
            {
                text += "small green herb\n";
            }

            if (actions.Contains(Action.found_mushrooms))
            {
                text += "A clutch of strongly smelling mushrooms\n";
            }

            if (actions.Contains(Action.found_batteries))
            {
                text += "2 AA-sized batteries\n";
            }

            if (actions.Contains(Action.found_flashlight))
            {
                text += "A flashlight\n";
            }

            if (actions.Contains(Action.found_tower_key))
            {
                text += "A rusted iron key\n";
            }

            if (actions.Contains(Action.found_photo))
            {
                text += "Picture on your phone of a tall thin man with a mustache\n";
            }

            if (actions.Contains(Action.found_crowbar))
            {
                text += "A heavy iron crowbar\n";
            }

            if (actions.Contains(Action.found_rail_ticket))
            {
                text += "A railway ticket to a town in Germany\n";
            }

            if (actions.Contains(Action.found_music_box_man))
            {
                text += "An old music box with a figure of a man on the top\n";
            }

            if (actions.Contains(Action.found_music_box_lady))
            {
                text += "An old music box with a figure of a lady on the top\n";
            }

            if (actions.Contains(Action.found_sock))
            {
                text += "Socks... best not to get too close...\n";
            }

            if (actions.Contains(Action.found_cheese))
            {
                text += "A generous wedge of stinking cheese\n";
            }

            if (actions.Contains(Action.found_room_1_key))
            {
                text += "A key to hotel room 1\n";
            }

            if (actions.Contains(Action.found_restaurant_key))
            {
                text += "A key to the hotel restaurant\n";
            }

            if (actions.Contains(Action.found_lost_maid_key))
            {
                text += "A key to a hotel room. Has number 3 on it.\n";
            }

            if (actions.Contains(Action.found_gas_mask))
            {
                text += "A world war 2 gas mask\n";
            }

            if (actions.Contains(Action.found_statue_key))
            {
                text += "A house key\n";
            }

            // The water variant needs both actions; filled_umbrella_with_water without
            // found_umbrella adds nothing.
            if (actions.Contains(Action.found_umbrella))
            {
                if (actions.Contains(Action.filled_umbrella_with_water))
                {
                    text += "a sturdy umbrella, filled with water\n";
                }
                else
                {
                    text += "a sturdy umbrella\n";
                }
            }

            if (actions.Contains(Action.found_wooden_branch))
            {
                text += "A long and sturdy wooden branch\n";
            }

            if (actions.Contains(Action.found_glasses))
            {
                text += "A pair of glasses with special lenses\n";
            }

            if (actions.Contains(Action.found_meat))
            {
                text += "A slab of meat\n";
            }

            if (actions.Contains(Action.found_white_gloves))
            {
                text += "A pair of delicate silk white gloves\n";
            }

            if (actions.Contains(Action.found_magnifying_glass))
            {
                text += "A magnifying glass\n";
            }

            if (actions.Contains(Action.found_final_key))
            {
                text += "A golden key\n";
            }

            // Text is still empty only when none of the checked actions is present, which includes
            // an empty list, so the player sees "Nothing." rather than a bare header.
            if (text == string.Empty)
            {
                text += "Nothing.\n";
            }

            // The header is followed by a blank line before the first item.
            return "You are carrying the following ...\n\n" + text;  
        }

        private void InitMenu()
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
            // Each screen instance creates its own overlay texture in the constructor, so it is
            // released here when the screen unloads.
            overlayTexture.Dispose();
        }

        /// <summary>
        /// Has the sender and EventArgs shape the button callback needs, and closes the screen the
        /// same way the A or B press does.
        /// </summary>
        private void BackToGame(System.Object sender, System.EventArgs e)
        {
            GameBase.ptr.RemoveScreen(this);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            entityManager.Update(gameTime);

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            entityManager.Draw(spriteBatch);

        }

        public override bool HandleInput(InputState input)
        {
            var cancel = input.IsNewButtonPress(Buttons.B) || input.IsNewButtonPress(Buttons.A);
            if (cancel)
            {
                // Processing continues after removal, so the entities still receive this frame's
                // input and their result is returned.
                GameBase.ptr.RemoveScreen(this);
            }

            return entityManager.HandleInput(input);
        }

        public override ScreenType Type()
        {
            // Reports the Cutscene screen type rather than a separate inventory type.
            return ScreenType.Cutscene;
        }

        public override bool IsPopup()
        {
            // Marks the screen as a popup shown over the screen that opened it.
            return true;
        }
    }
}
