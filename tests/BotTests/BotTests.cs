/*
 * Runs each sample bot alone on a stub Tank for a set number of 100 ms updates and checks the
 * orders it gives. Play routes the tank's Say into a list, so the orders are collected in sequence
 * instead of printed.
 */
using System;
using System.Collections.Generic;
using BotArena;
using Microsoft.Xna.Framework;
using ThinkDotNetBotApiCommon;
using Xunit;

namespace BotTests
{
    public class BotTests
    {
        private static List<string> Play(BotBase bot, Tank tank, int updates)
        {
            var orders = new List<string>();
            // Every Move, Stop, turret, cannon and fire call goes through Say, so it must be set
            // before Program.Play runs.
            tank.Say = orders.Add;
            Program.Play(new[] { bot }, new[] { tank }, updates);
            return orders;
        }

        [Fact]
        public void CircleBotDrivesRoundACircle()
        {
            var tank = new Tank(new List<Tank>(), Vector3.Zero);
            var bot = new CircleBot.CircleBot(tank);
            var orders = Play(bot, tank, 12);
            // Each Step is 5 units long, and Drive covers at most 1 unit per update. The tank
            // therefore reaches the first target, at distance 5, on the fifth update.
            Vector3 Step(double a) => new Vector3((float)(5 * Math.Sin(a)), 0, (float)(5 * Math.Cos(a)));
            Assert.Equal("Circle", bot.Metadata.Name);
            Assert.Equal(new[] { "moves to " + Step(0.2), "moves to " + (Step(0.2) + Step(0.4)) }, orders);
        }

        [Fact]
        public void SampleBot1ChasesTheBotInSightAndFires()
        {
            var field = new List<Tank>();
            var tank = new Tank(field, Vector3.Zero);
            new Tank(field, new Vector3(0, 0, -60));
            // This tank is about 42.4 units from the origin, nearer than the one 60 units away,
            // and the first order heads to it.
            new Tank(field, new Vector3(30, 0, 30));
            var orders = Play(new SampleRobot1.SampleBot1(tank), tank, 24);
            Assert.Equal(6, orders.Count);
            Assert.Equal("moves to " + new Vector3(30, 0, 30), orders[0]);
            // π/4 is the 45° bearing from the origin to (30,0,30) in the X-Z plane.
            Assert.Equal("turns its turret by " + (float)(Math.PI / 4), orders[3]);
            Assert.StartsWith("fires", orders[5]);
        }
    }
}
