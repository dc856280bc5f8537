/*
 * Mirrors the player's health on a gauge panel each update and switches the character icon
 * pattern: a damage pattern for 0.8 seconds after any health change, otherwise a low-health or a
 * normal pattern. When no player or damage controller is found, the gauge closes itself.
 */
using System;

using via;
using via.gui;

namespace app
{
    public class BirthdayHealthGage : MenuBase
    {
        private Texture Icon;
        /// <summary>
        /// Holds the previous update's damage fraction; onOpen seeds it with 1, so the first update
        /// with any other value starts the damage display.
        /// </summary>
        private float preFrame;
        private bool onDamage;
        private float DrawTime;

        protected override void onAwake()
        {
        }

        protected override void onStart()
        {
        }

        protected override void onOpen()
        {
            if (PanelElement != null)
            {
                PanelElement.PlayFrame = 100;
                preFrame = 1;
            }

            Icon = getGUIElement<Texture>("/main/c_gauge/c_character/character0/Texture0");
            if (Icon != null)
            {
                Icon.UVPatternNo = 4;
            }
        }

        protected override void onClose()
        {
        }

        protected override void onClosed()
        {
        }

        protected override void onOpenUpdate()
        {
            GameObject Player = GameManager.getPlayer();
            if (Player != null)
            {
                PlayerDamageController Damage = Player.getComponent<PlayerDamageController>();
                if (Damage != null)
                {
                    // This is a damage fraction, not health: full health gives 0 and frame 0,
                    // empty gives 1 and frame 30, and normalizedHealth 0.25 gives 0.75 and frame
                    // 22.5.
                    float health = 1.0f - Damage.getHealthInfo().normalizedHealth;

                    PanelElement.PlayFrame = health * 30.0f;

                    // A change that arrives while the damage display is running does not restart
                    // its timer.
                    if (Math.Abs(health - preFrame) > 0.0f && onDamage == false)
                    {
                        onDamage = true;
                    }

                    if (onDamage) damageProc();

                    if (onDamage == false && Icon != null)
                    {
                        // Remaining health at or below 30 percent selects pattern 6.
                        if (1.0f - health <= 0.3f)
                        {
                            Icon.UVPatternNo = 6;
                        }
                        else
                        {
                            Icon.UVPatternNo = 4;
                        }
                    }

                    preFrame = health;

                    return;
                }
            }

            SingletonBehavior<MenuManager>.Instance.closeBirthdayHealthGageMenu();
        }

        private void damageProc()
        {
            if ( Icon != null) Icon.UVPatternNo = 5;

            // Accumulates frame time; after 0.8 seconds the flag and timer are cleared, so the
            // health-based pattern returns on the next update.
            DrawTime += Application.ElapsedSecond;

            if (DrawTime >= 0.8f)
            {
                onDamage = false;
                DrawTime = 0;
            }
        }
    }
}
