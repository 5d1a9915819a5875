/*
 * A bot scans for nearby bots on each update and drives toward the first one it finds until that
 * bot is within firing distance. It then stops, aims its turret at the target, nudges the cannon
 * and fires. The detected item is kept between updates so that a moving bot can halt as soon as it
 * gets close. Updates that are not cut short by movement end with a random weapon choice and a
 * launch.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;
using ThinkDotNetBotApiCommon;
using ThinkDotNetBotApiCommon.Helpers;
using ThinkDotNetBotApiCommon.Weapons;

namespace SampleRobot1
{
    public class SampleBot1 : BotBase
    {
        private const float ScanDistance = 50;
        private const float FireMaxDist = 20;
        private readonly Random _random;
        private IScanableItem _detectedObject;

        public SampleBot1(IBotController controller)
            : base(controller)
        {
            _random = new Random();
        }

        public override BotMetadata Metadata
        {
            get
            {
                if (_botMetadata == null)
                {
                    _botMetadata = new BotMetadata() { Name = "Sample bot 1" };
                }

                return _botMetadata;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // The remembered target is rechecked while driving, so the bot stops within
            // FireMaxDist instead of finishing the whole move.
            if (_detectedObject != null)
            {
                if (IsEnemyInRange(_detectedObject) == true)
                {
                    BotController.Stop();
                }
            }

            // While the bot is moving, nothing is scanned, aimed or fired.
            if (BotController.IsMoving == true)
                return;

            var itemsAround = BotController.Scan(ScanDistance);
            if (itemsAround.Length != 0)
            {
                _detectedObject = itemsAround
                    .Where(s => s is BotInfo)
                    .FirstOrDefault();
                // FirstOrDefault gives null when no bot was scanned, and casting null keeps it
                // null, so later checks skip aiming.
                var enemyBot = (BotInfo)_detectedObject;

                if (_detectedObject != null)
                {
                    if (IsEnemyInRange(enemyBot) == false)
                    {
                        BotController.Move(enemyBot.Translation);
                        return;
                    }
                    else
                    {
                        BotController.Stop();
                        // The target is cleared, but enemyBot still holds it for the aiming step
                        // below.
                        _detectedObject = null;
                    }
                }

                if (enemyBot != null && BotController.IsTurretReady == true)
                {
                    var difference = enemyBot.Translation - this.BotController.Translation;
                    // The angle is measured from UnitY to the horizontal (X, Z) offset;
                    // subtracting the body's RotationY makes the turret angle relative to the
                    // body.
                    var angle = MathHelperEx.GetAngleBetweenVectors(Vector2.UnitY, new Vector2(difference.X, difference.Z));
                    BotController.MoveTurret((float)angle - this.BotController.RotationY);
                }

                if (BotController.IsCannonReady == true)
                {
                    // Next(-1, 2) returns -1, 0 or 1, so the cannon moves by -π/10, 0 or π/10.
                    BotController.MoveCannon(_random.Next(-1, 2) * (float)Math.PI / 10);
                }
            }

            // Next(5) returns 0 to 4, so the heavy weapon is chosen one time in five.
            if (_random.Next(5) == 1)
                BotController.ChangeWeapon(CannonWeaponType.Heavy);
            else
                BotController.ChangeWeapon(CannonWeaponType.Light);

            BotController.LaunchAmmo();
        }

        private bool IsEnemyInRange(IScanableItem enemy)
        {
            return Vector3.Distance(enemy.Translation, this.BotController.Translation) <= FireMaxDist;
        }
    }
}
