using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Helpers
{
    /// <summary>
    /// A cell of the battle grid by its column (X, across both teams' halves) and row (Y).
    /// </summary>
    public struct Cell : IEquatable<Cell>
    {
        public Cell(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; private set; }

        public int Y { get; private set; }

        public bool Equals(Cell other)
        {
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is Cell && Equals((Cell)obj);
        }

        public override int GetHashCode()
        {
            return X * 397 ^ Y;
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }
}
