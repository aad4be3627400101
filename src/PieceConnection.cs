/*
 * Holds a piece's neighbouring entities in the four straight directions or in all eight, with
 * unset directions left null. The entities property packs only the non-null neighbours into a new
 * array, in field declaration order, using a static list that is cleared on every read.
 */
using System.Collections.Generic;
using System.Linq;

public struct PieceConnection4 {

    public GameEntity top;
    public GameEntity left;
    public GameEntity right;
    public GameEntity bottom;

    /// <summary>
    /// The list is shared by every PieceConnection4 value. Because it is cleared first and copied
    /// out with ToArray, the caller gets its own array, but it does not depend on earlier reads.
    /// </summary>
    static readonly List<GameEntity> _buffer = new List<GameEntity>(4);

    public GameEntity[] entities { get {

            _buffer.Clear();

            if (top != null) {
                _buffer.Add(top);
            }

            if (left != null) {
                _buffer.Add(left);
            }

            if (right != null) {
                _buffer.Add(right);
            }

            if (bottom != null) {
                _buffer.Add(bottom);
            }

            // Example: with only left and bottom set, the result is [left, bottom], and it is
            // empty when no direction is set.
            return _buffer.ToArray();

        }
    }
}


public struct PieceConnection8 {

    public GameEntity topLeft;
    public GameEntity top;
    public GameEntity topRight;
    public GameEntity left;
    public GameEntity right;
    public GameEntity bottomLeft;
    public GameEntity bottom;
    public GameEntity bottomRight;

    /// <summary>
    /// This list is shared by every PieceConnection8 value and is separate from the
    /// PieceConnection4 buffer.
    /// </summary>
    static readonly List<GameEntity> _buffer = new List<GameEntity>(8);

    public GameEntity[] entities {
        get {

            _buffer.Clear();

            if (topLeft != null) {
                _buffer.Add(topLeft);
            }

            if (top != null) {
                _buffer.Add(top);
            }

            if (topRight != null) {
                _buffer.Add(topRight);
            }

            if (left != null) {
                _buffer.Add(left);
            }

            if (right != null) {
                _buffer.Add(right);
            }

            if (bottomLeft != null) {
                _buffer.Add(bottomLeft);
            }

            if (bottom != null) {
                _buffer.Add(bottom);
            }

            if (bottomRight != null) {
                _buffer.Add(bottomRight);
            }

            // The order runs top row, then the middle row, then the bottom row, left to right
            // within each row, and null corners or edges are skipped.
            return _buffer.ToArray();
        }
    }

}
