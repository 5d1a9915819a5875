/*
 * Steers a bot around a loop in the horizontal plane. Update accumulates elapsed milliseconds and,
 * every MaxSleepTime, turns the heading by OffsetSpeed radians and moves Radius units along it
 * from the current position, tracing a polygon of about 31 sides per turn (2π / 0.2).
 */
using System;
using Microsoft.Xna.Framework;
using ThinkDotNetBotApiCommon;

namespace CircleBot
{
    public class CircleBot : BotBase
    {
        private const int MaxSleepTime = 500;
        private const double OffsetSpeed = 0.2;
        private const double Radius = 5;
        private int _currentSleepTime;
        private double _currentOffset;

        public CircleBot(IBotController botController)
            : base(botController)
        {
        }
        public override BotMetadata Metadata
        {
            get
            {
                // The metadata is built on first access and reused afterwards.
                return _botMetadata ?? (_botMetadata = new BotMetadata
                                                           {
                                                               Name = "Circle"
                                                           });
            }
        }

        public override void Update(GameTime gameTime)
        {
            if(_currentSleepTime < MaxSleepTime)
            {
                _currentSleepTime += gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                // Any time beyond the threshold is dropped rather than carried over.
                _currentSleepTime = 0;
                // A bot that is still moving skips this tick, and the next attempt comes at least
                // another 500 ms later.
                if(!BotController.IsMoving)
                {
                    _currentOffset += OffsetSpeed;

                    var xPositionOffset = Radius * Math.Sin(_currentOffset);
                    var zPositionOffset = Radius * Math.Cos(_currentOffset);

                    // A Y offset of 0 keeps every step horizontal.
                    var newPosition = BotController.Translation + new Vector3((float)xPositionOffset, 0 , (float)zPositionOffset);
                    BotController.Move(newPosition);
                }
            }
        }
    }
}
