// Stand-in for the ThinkDotNet game: a flat field that plays the bots, no shells, no damage.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using ThinkDotNetBotApiCommon;
using ThinkDotNetBotApiCommon.Weapons;

namespace BotArena
{
    public class Tank : IBotController
    {
        private readonly List<Tank> _field;
        private Vector3 _target;
        private CannonWeaponType _weapon;

        public Tank(List<Tank> field, Vector3 translation)
        {
            _field = field;
            Translation = _target = translation;
            field.Add(this);
        }

        public Action<string> Say;
        public Vector3 Translation { get; private set; }
        public float RotationY => 0;
        public bool IsMoving => Translation != _target;
        public bool IsTurretReady => true;
        public bool IsCannonReady => true;

        public void Move(Vector3 position) => Say("moves to " + (_target = position));
        public void Stop() => Say("stops at " + (_target = Translation));

        public IScanableItem[] Scan(float distance)
        {
            return _field.Where(t => t != this && Vector3.Distance(t.Translation, Translation) <= distance)
                .Select(t => new BotInfo { Translation = t.Translation }).ToArray();
        }

        public void MoveTurret(float angle) => Say("turns its turret by " + angle);
        public void MoveCannon(float angle) => Say("tilts its cannon by " + angle);
        public void ChangeWeapon(CannonWeaponType weapon) => _weapon = weapon;
        public void LaunchAmmo() => Say("fires " + _weapon);

        public void Drive()
        {
            var way = _target - Translation;
            Translation = way.Length() <= 1 ? _target : Translation + Vector3.Normalize(way);
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var field = new List<Tank>();
            var tanks = new[] { new Tank(field, Vector3.Zero), new Tank(field, new Vector3(float.Parse(args[0]), 0, float.Parse(args[1]))) };
            var bots = new BotBase[] { new CircleBot.CircleBot(tanks[0]), new SampleRobot1.SampleBot1(tanks[1]) };
            for (var i = 0; i < bots.Length; i++)
            {
                var name = bots[i].Metadata.Name;
                tanks[i].Say = order => Console.WriteLine(name + " " + order);
            }
            Play(bots, tanks, int.Parse(args[2]));
        }

        public static void Play(BotBase[] bots, Tank[] tanks, int updates)
        {
            var step = TimeSpan.FromMilliseconds(100);
            for (var n = 1; n <= updates; n++)
                for (var i = 0; i < bots.Length; i++)
                {
                    bots[i].Update(new GameTime(step * n, step));
                    tanks[i].Drive();
                }
        }
    }
}
