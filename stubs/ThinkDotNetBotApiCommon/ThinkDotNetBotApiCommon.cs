// Stand-in for the unpublished ThinkDotNet bot API: only the members that the bots call.
using System;
using Microsoft.Xna.Framework;
using ThinkDotNetBotApiCommon.Weapons;

namespace ThinkDotNetBotApiCommon
{
    public abstract class BotBase
    {
        protected BotMetadata _botMetadata;

        protected BotBase(IBotController botController)
        {
            BotController = botController;
        }

        public IBotController BotController { get; }

        public abstract BotMetadata Metadata { get; }

        public abstract void Update(GameTime gameTime);
    }

    public interface IBotController
    {
        Vector3 Translation { get; }
        float RotationY { get; }
        bool IsMoving { get; }
        bool IsTurretReady { get; }
        bool IsCannonReady { get; }
        void Move(Vector3 position);
        void Stop();
        IScanableItem[] Scan(float distance);
        void MoveTurret(float angle);
        void MoveCannon(float angle);
        void ChangeWeapon(CannonWeaponType weapon);
        void LaunchAmmo();
    }

    public interface IScanableItem
    {
        Vector3 Translation { get; }
    }

    public class BotInfo : IScanableItem
    {
        public Vector3 Translation { get; set; }
    }

    public class BotMetadata
    {
        public string Name { get; set; }
    }
}

namespace ThinkDotNetBotApiCommon.Helpers
{
    public static class MathHelperEx
    {
        public static double GetAngleBetweenVectors(Vector2 from, Vector2 to)
        {
            return Math.Atan2(from.Y * to.X - from.X * to.Y, from.X * to.X + from.Y * to.Y);
        }
    }
}

namespace ThinkDotNetBotApiCommon.Weapons
{
    public enum CannonWeaponType { Light, Heavy }
}
