/*
 * Declares the data HijackedByEnemy uses to plan the car's moves in the garage. This includes flag
 * enums that name a wall and a spot on it, or a quadrant and a heading, a Routine step list, and
 * DestinationChain, an ordered list of destination groups with a first-direction flag. The two
 * wall helpers turn a DestinationGroup into a point on the matching wall at the car's height,
 * either the span midpoint or the span end farther from the car, and isMatch tests that every
 * requested flag is present.
 */
using System.Collections.Generic;

namespace app
{
    public partial class CarInGarage : DoomsBehavior
    {
        private partial class HijackedByEnemy : Action
        {
            /// <summary>
            /// Holds DestinationGroup values in list order together with a flag that defaults to
            /// true.
            /// </summary>
            private class DestinationChain
            {
                public List<DestinationGroup> Destinations = new List<DestinationGroup>();
                public bool IsFirstMoveForward = true;
            }

            /// <summary>
            /// One bit each, so a quadrant and a heading can be combined into one value and tested
            /// with isMatch.
            /// </summary>
            [System.Flags]
            enum CoordGroup
            {
                PosSouthEast = (1 << 0),
                PosSouthWest = (1 << 1),
                PosNorthEast = (1 << 2),
                PosNorthWest = (1 << 3),
                DirNorth = (1 << 4),
                DirEast = (1 << 5),
                DirSouth = (1 << 6),
                DirWest = (1 << 7),
            }

            enum Routine
            {
                FirstMove,
                TurnForPrepare,
                BreakShelf,
                AdjustCoord,
                MoveToSteelFrame,
                WaitOnFrontSteelFrame,
                ReverseForCrash,
                End,
            };

            /// <summary>
            /// The low four bits pick a wall and Wall masks them; bits 4 to 6 pick a spot on that
            /// wall. For example, WallWestCenter is 2 | 32 = 34.
            /// </summary>
            [System.Flags]
            enum DestinationGroup
            {
                WallSouth = (1 << 0),
                WallWest = (1 << 1),
                WallNorth = (1 << 2),
                WallEast = (1 << 3),
                Wall = WallSouth | WallWest | WallNorth | WallEast,

                Nearest = (1 << 4),
                Center = (1 << 5),
                Farest = (1 << 6),

                WallSouthNearest = WallSouth | Nearest,
                WallSouthFarest = WallSouth | Farest,
                WallWestNearest = WallWest | Nearest,
                WallWestCenter = WallWest | Center,
                WallWestFarest = WallWest | Farest,
                WallNorthNearest = WallNorth | Nearest,
                WallNorthFarest = WallNorth | Farest,
                WallEastNearest = WallEast | Nearest,
                WallEastCenter = WallEast | Center,
                WallEastFarest = WallEast | Farest,
            }

            /// <summary>
            /// Masking with Wall drops the spot bits, so WallNorthFarest takes the north case. With
            /// no wall bit or several, no case matches and the car's own position is returned.
            /// Example: a span from 0 to 20 puts x at 10.
            /// </summary>
            private via.vec3 selectCenterWallPos(DestinationGroup dest)
            {
                via.vec3 pos = CarObj.Transform.Position;
                switch (dest & DestinationGroup.Wall)
                {
                    case DestinationGroup.WallNorth:
                        pos.z = CarInGarage.NorthWallPos;
                        pos.x = (Car.StartNorthSouthWall + Car.EndNorthSouthWall) * 0.5f;
                        break;
                    case DestinationGroup.WallEast:
                        pos.x = CarInGarage.EastWallPos;
                        pos.z = (Car.StartEastWestWall + Car.EndEastWestWall) * 0.5f;
                        break;
                    case DestinationGroup.WallSouth:
                        pos.z = CarInGarage.SouthWallPos;
                        pos.x = (Car.StartNorthSouthWall + Car.EndNorthSouthWall) * 0.5f;
                        break;
                    case DestinationGroup.WallWest:
                        pos.x = CarInGarage.WestWallPos;
                        pos.z = (Car.StartEastWestWall + Car.EndEastWestWall) * 0.5f;
                        break;
                }
                return pos;
            }

            /// <summary>
            /// Builds both ends of the chosen wall's span at the car's height and returns the one
            /// farther from the car.
            /// </summary>
            private via.vec3 selectFarestWallPos(DestinationGroup dest)
            {
                via.vec3 carPos = CarObj.Transform.Position;
                via.vec3 startPos = carPos;
                via.vec3 endPos = carPos;
                switch (dest & DestinationGroup.Wall)
                {
                    case DestinationGroup.WallNorth:
                        startPos.z = CarInGarage.NorthWallPos;
                        endPos.z = CarInGarage.NorthWallPos;
                        startPos.x = Car.StartNorthSouthWall;
                        endPos.x = Car.EndNorthSouthWall;
                        break;
                    case DestinationGroup.WallEast:
                        startPos.x = CarInGarage.EastWallPos;
                        endPos.x = CarInGarage.EastWallPos;
                        startPos.z = Car.StartEastWestWall;
                        endPos.z = Car.EndEastWestWall;
                        break;
                    case DestinationGroup.WallSouth:
                        startPos.z = CarInGarage.SouthWallPos;
                        endPos.z = CarInGarage.SouthWallPos;
                        startPos.x = Car.StartNorthSouthWall;
                        endPos.x = Car.EndNorthSouthWall;
                        break;
                    case DestinationGroup.WallWest:
                        startPos.x = CarInGarage.WestWallPos;
                        endPos.x = CarInGarage.WestWallPos;
                        startPos.z = Car.StartEastWestWall;
                        endPos.z = Car.EndEastWestWall;
                        break;
                }

                // Squared distances are compared; on a tie, endPos is returned.
                if (MathEx.lengthSq(carPos - startPos) > MathEx.lengthSq(carPos - endPos))
                {
                    return startPos;
                }
                return endPos;
            }

            private void setupDestinationChain()
            {
            }

            void updateSpeedAndAngle()
            {
            }

            /// <summary>
            /// True only when every bit of comp is set in group. For example, WallWestCenter
            /// matches WallWest and Center but not WallWestFarest, and a zero comp always matches.
            /// </summary>
            private bool isMatch(CoordGroup group, CoordGroup comp)
            {
                return (group & comp) == comp;
            }

            private bool isMatch(DestinationGroup group, DestinationGroup comp)
            {
                return (group & comp) == comp;
            }
        }
    }
}
